/*
 * Asks a domain server over a WCF channel which server IP and port to use. The answer is written
 * into the caller's model and into a returned ServerConf set to TCP binding. Only the WCF deploy
 * mode contacts the server; in any other mode the method returns a newly constructed ServerConf
 * and leaves the model untouched.
 */
using bstwcf;
using Cross.Models;
using Newtonsoft.Json.Linq;
using bstcs.Util;
using garbevik;

namespace garbevik
{
    public class DomainAskCCL : XBaseCCL
    {
        public ServerConf DomainAsk(ServerConf domainServerConf, ref DomainAskModel domainAskModel)
        {
            ServerConf retServerConf = new ServerConf();

            if (AppSetting.GetRef().DeployMode == EDeployMode.eWcfDeployMode)
            {
                // A ref parameter cannot be captured by a lambda, so the model is copied into a
                // local, filled inside the callback and assigned back after the call.
                var tmpDomainAskModel = domainAskModel;
                ClientManager.DoSomething<DomainAskServer.DomainAsk_IService>(domainServerConf, channel =>
                {
                    this.SetNetHeaders();
                    var json_input = ModelHelper.SerializeObject(tmpDomainAskModel);
                    JObject jRet = JsonHelper.StrToJObject(channel.DomainAskSimple(json_input));
                    // When the reply does not parse into an object, the returned ServerConf stays
                    // as constructed, so callers must check it rather than assume an address was
                    // resolved.
                    if (jRet != null)
                    {
                        tmpDomainAskModel.sServerIp = jRet.GetStringValue("sServerIp");
                        tmpDomainAskModel.nServerPort = jRet.GetInt16Value("nServerPort");
                        retServerConf.ServerIp = tmpDomainAskModel.sServerIp;
                        retServerConf.ServerPort = tmpDomainAskModel.nServerPort;
                        retServerConf.BindingType = EBindingTypeEx.eNetTcpBinding;
                    }
                });
                domainAskModel = tmpDomainAskModel;
            }

            return retServerConf;
        }
    }
}
