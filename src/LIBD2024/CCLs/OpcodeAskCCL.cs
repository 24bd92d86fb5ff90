/*
 * Wraps two portal calls made over WCF, both aimed at GetPortalDataConf. AskDataServer asks for a
 * data server and returns its address as a TCP ServerConf. AskReport sends this computer's host
 * name in a request header. Neither call does anything outside the WCF deploy mode.
 */
using bstcs.Util;
using bstwcf;
using Cross.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace garbevik
{
    public class OpcodeAskCCL : XBaseCCL
    {
        public ServerConf AskDataServer(ref AskModel askModel)
        {
            ServerConf tmpServerConf = new ServerConf();

            // Copied because a ref parameter can't be used inside the lambda. The copy is written
            // back at the end even when no call was made, which leaves the caller's model
            // unchanged in that case.
            var tmpAskModel = askModel;

            if (AppSetting.GetRef().DeployMode == EDeployMode.eWcfDeployMode)
            {
                ClientManager.DoSomething<PortalServer.Ask_IService>(this.GetPortalDataConf(), channel =>
               {

                   this.SetNetHeaders();                   

                   // A false return leaves the ServerConf as constructed, so an unanswered ask
                   // yields an empty config rather than an exception.
                   if (channel.AskDataServer(ref tmpAskModel))  // 有结果
                   {
                       tmpServerConf.ServerIp = tmpAskModel.sServerIp;
                       tmpServerConf.ServerPort = tmpAskModel.nServerPort;
                       tmpServerConf.BindingType = EBindingTypeEx.eNetTcpBinding;
                   }
               });
            }

            askModel = tmpAskModel;

            return tmpServerConf;
        }

        public void AskReport()
        {
            if (AppSetting.GetRef().DeployMode == EDeployMode.eWcfDeployMode)
            {
                ClientManager.DoSomething<PortalServer.Ask_IService>(this.GetPortalDataConf(), channel =>
                {
                    this.SetNetHeaders();

                    /// 上报当前计算机名
                    this.AddHeaderEx("computer_name", TerminalScreen.GetHostName());
                    // The host name travels only in the added header; AskReport itself takes no
                    // arguments.
                    channel.AskReport();
                });
            }
        }
    }
}
