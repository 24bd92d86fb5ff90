/*
 * Negotiates versions with the portal. The static VerNegoReq builds a fresh instance and fills a
 * VerNegoModel from the shared AppSetting (soft id and version string), the user name, a machine
 * number id, the host name and the MAC. It sends the model over the portal WCF channel. The
 * portal's result code and product model go back to the caller; a newer server version is only
 * logged in red here.
 */
using bstwcf;
using Cross.Models;
using bstcs.Util;
using garbevik;

namespace garbevik
{
    /// <summary>
    /// 版本协商结果事项
    /// </summary>
    public enum EVerNegoResult
    {
        e_Sucess = 0,

        /// <summary> 当前软件版本低于服务器提示的版本 </summary>
        e_HasNewVersion,

        /// <summary>  网络端失败，无法连接服务器 </summary>
        e_NetworkFailed = 199,

        /// <summary>  未知异常事项，没有再细分的事故原因 </summary>
        e_UnkownFailed = 255,
    }

    public class VerNegoCCL : XBaseCCL
    {
        public static EVerNegoResult VerNegoReq(string strUserName, out Product2024Model retProductModel)
        {
            VerNegoCCL vNego = new VerNegoCCL();
            return vNego._VerNegoReq(strUserName, out retProductModel);
        }

        private EVerNegoResult _VerNegoReq(string strUserName, out Product2024Model retProductModel)
        {
            retProductModel = null;
            AppSetting appSetting = AppSetting.GetRef();

            VerNegoModel verNegoObj = new VerNegoModel();

            verNegoObj.nSoftId = appSetting.SoftId;
            verNegoObj.sClientVer = appSetting.VERSION_STR;
            verNegoObj.sServerVer = "";
            verNegoObj.sUserName = strUserName;
            // Uses the stored number id, or the id returned by RegeditHelper.WriteNumId when none
            // is stored.
            verNegoObj.sNumId = ShieldHelper.CheckNumId();
            verNegoObj.sComputerName = TerminalScreen.GetHostName();
            verNegoObj.sIp = "";
            verNegoObj.sPosition = "";
            verNegoObj.sMacId = MacHelperEx.GetMac();

            /// 是否有新版本
            Product2024Model tmpProduct = null;

            /// 连接结果
            EVerNegoResult nVerNegoResult = EVerNegoResult.e_Sucess;

            /// 向Portal发起版本协商（不使用代理切换机制，防止出现由运维人员操作导致的混乱）
            ClientManager.DoSomething<PortalServer.VerNego_IService>(GetPortalDataConf(), channel =>
            {
                this.SetNetHeaders();

                /// 试探 Portal 版本
                nVerNegoResult = channel.VerNegoReq_V2024(verNegoObj, out tmpProduct);

                // Only the new-version case has a side effect, a debug message. Every other code,
                // including 199 and 255, passes straight back to the caller.
                switch (nVerNegoResult)
                {
                    case EVerNegoResult.e_Sucess:
                        break;

                    case EVerNegoResult.e_HasNewVersion:
                        DebugInfo.WriteRed("服务器有更新版本...");
                        break;
                }
            });

            // Out parameters can't be captured in the lambda, so the product travels through
            // tmpProduct. If the callback never runs, this returns a null model with
            // nVerNegoResult still e_Sucess.
            retProductModel = tmpProduct;
            return nVerNegoResult;
        }
    }
}
