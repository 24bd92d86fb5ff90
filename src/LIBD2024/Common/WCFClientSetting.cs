/*
 * Keeps the client's WCF server configurations in one lazily created shared instance. It holds a
 * portal HTTP entry, a portal TCP data entry and a data-node entry, each preset with ports and
 * binding type, with metadata and debug turned off. Callers read or replace the data and node
 * entries through PortalDataConf and BuzNodeConf. Replacing one swaps the object seen by every
 * later caller of GetRef.
 */
using bstwcf;
using bstcs.Util;

namespace garbevik
{
    /// <summary>
    /// WCF客户端设置
    /// </summary>
    public class WCFClientSetting
    {
        #region Singleton

        private static object _lock = new object();
        private static WCFClientSetting _instance = null;

        protected WCFClientSetting()
        {
        }

        public static WCFClientSetting GetRef()
        {
            // The lock makes the null check and the creation one step, so concurrent first calls
            // still share one instance.
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new WCFClientSetting();
                }
            }
            return _instance;
        }

        #endregion Singleton

        private ServerConf _webServerConf = new ServerConf()
        {
            ServerRemark = "Portal HTTP服务器",
            ServerIp = "portal-server.example",
            ServerPort = 9999,
            MetaPort = 4444,
            BindingType = EBindingTypeEx.eNetHttpBinding,
            MetaEnabled = false,
            DebugEnabled = false,
        };

        private ServerConf _dataServerConf = new ServerConf()
        {
            ServerRemark = "Portal TCP服务器",
            ServerIp = "192.168.6.200",
            BindingType = EBindingTypeEx.eNetTcpBinding,
            ServerPort = 7777,
            MetaPort = 4444,
            MetaEnabled = false,
            DebugEnabled = false,
        };

        /// <summary>
        /// Starts with an empty ServerIp, so a node address has to be assigned, for example through
        /// BuzNodeConf, before this entry names a server.
        /// </summary>
        private ServerConf _dataNodeServerConf = new ServerConf()
        {
            ServerRemark = "数据结点服务器",
            ServerIp = "",
            BindingType = EBindingTypeEx.eNetTcpBinding,
            ServerPort = 7777,
            MetaPort = 4444,
            MetaEnabled = false,
            DebugEnabled = false,
        };

        /// <summary>
        /// Portal Data 服务器配置
        /// </summary>
        public ServerConf PortalDataConf
        {
            get { return _dataServerConf; }
            // Stores the caller's object by reference, so later edits to that object show through
            // this property.
            set { _dataServerConf = value; }
        }

        /// <summary>
        /// 数据结点 服务器配置
        /// </summary>
        public ServerConf BuzNodeConf
        {
            get { return _dataNodeServerConf; }
            set { _dataNodeServerConf = value; }
        }
    }
}
