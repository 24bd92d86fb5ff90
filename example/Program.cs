/*
 * Fills the settings singletons returned by GetRef, plus the probe address, from four command-line
 * arguments. It then runs the agent configuration, licence, machine, version negotiation and
 * server request calls once each, in a fixed order, and prints each result.
 */
using System;
using bstcs.Util;
using bstwcf;
using Cross.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace garbevik.Example
{
    /// <summary>
    /// LIBD2024 的示例：每个功能运行一次并打印结果
    /// 用法：Example.exe 用户名 客户端版本 Portal端口 探测地址（如 alice V2024.1.20240101 17982 192.0.2.2）
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Any argument count other than four prints the usage line and exits with code 1
            // before any setting is written.
            if (args.Length != 4)
            {
                Console.WriteLine("usage: Example.exe user-name client-version portal-port probe-ip");
                Environment.Exit(1);
            }

            // SoftVersion supplies the main, sub and date parts of a version string such as
            // V2024.1.20240101.
            var clientVer = new SoftVersion(args[1]);
            AppSetting appSetting = AppSetting.GetRef();
            appSetting.SoftId = 2024;
            appSetting.MAIN_VERSION = clientVer.MainVer;
            appSetting.SUB_VERSION = clientVer.SubVer;
            appSetting.DATE_VERSION = clientVer.DateVer;
            appSetting.DeployMode = EDeployMode.eWcfDeployMode;

            // The port is parsed with short.Parse, so 17982 fits, but 40000 throws
            // OverflowException and a non-numeric value throws FormatException.
            WCFClientSetting.GetRef().PortalDataConf = new ServerConf()
            {
                ServerRemark = "Portal TCP服务器",
                ServerIp = "127.0.0.1",
                ServerPort = short.Parse(args[2]),
                BindingType = EBindingTypeEx.eNetTcpBinding,
            };
            MacHelperEx.ProbeIp = args[3];

            JObject agentConf = AgentConf.GetRef().ParseConf();
            // A null configuration prints as (none) rather than failing on ToString.
            Console.WriteLine("agent.so: {0}", agentConf == null ? "(none)" : agentConf.ToString(Formatting.None));

            string strLicense = ShieldHelper.ReadLicense(appSetting.SoftId);
            string strError;
            bool bValid = ShieldHelper.CheckLicFormat(appSetting.SoftId, strLicense, out strError);
            Console.WriteLine("licence: \"{0}\", valid: {1} {2}, trial use: {3}", strLicense, bValid, strError, ShieldHelper.IsTryUse(strLicense));

            Console.WriteLine("machine id: {0}", ShieldHelper.CheckNumId());
            Console.WriteLine("MAC: {0}", MacHelperEx.GetMac());
            Console.WriteLine("SKU: {0}", ProductHelper.GetProductSkuName(appSetting.ProductLevelType));

            Product2024Model product;
            Console.WriteLine("VerNegoReq {0}: {1}", appSetting.VERSION_STR, VerNegoCCL.VerNegoReq(args[0], out product));

            var askModel = new AskModel();
            // askModel is passed by ref, but only the returned endpoint is printed.
            ServerConf dataConf = new OpcodeAskCCL().AskDataServer(ref askModel);
            Console.WriteLine("AskDataServer: {0}:{1}", dataConf.ServerIp, dataConf.ServerPort);

            new OpcodeAskCCL().AskReport();
            Console.WriteLine("AskReport: sent for {0}", TerminalScreen.GetHostName());

            var domainAskModel = new DomainAskModel();
            // DomainAsk is given the same Portal endpoint configured above, not the data server
            // endpoint returned by AskDataServer.
            ServerConf domainConf = new DomainAskCCL().DomainAsk(WCFClientSetting.GetRef().PortalDataConf, ref domainAskModel);
            Console.WriteLine("DomainAsk: {0}:{1}", domainConf.ServerIp, domainConf.ServerPort);
        }
    }
}
