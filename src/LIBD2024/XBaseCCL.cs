/*
 * Gives clients the portal and data-node server settings held by the shared WCFClientSetting
 * singleton, and passes header additions through to MessageHeaderHelper.AddHeaderEx.
 */
using bstwcf;

namespace garbevik
{
    /// <summary> 客户端基类 </summary>
    public class XBaseCCL
    {
        /// <summary> 取得Portal自身数据服务器配置 </summary>
        public ServerConf GetPortalDataConf()
        {
            // Read from the singleton on each call, so later configuration changes are seen.
            return WCFClientSetting.GetRef().PortalDataConf;
        }

        /// <summary> 取得数据结点Ip </summary>
        public ServerConf GetDataNodeConf()
        {
            return WCFClientSetting.GetRef().BuzNodeConf;
        }

        public void SetNetHeaders()
        {
        }

        public bool AddHeaderEx(string name, object val)
        {
            return MessageHeaderHelper.AddHeaderEx(name, val);
        }
    }

}
