// Stand-in for the vendor's Portal server, to run LIBD2024's Portal jobs on this machine. It compiles the library's
// own contracts (src/LIBD2024/CCLs/WCFRaw/*.cs) and serves VerNego_IService, Ask_IService and DomainAsk_IService
// on net.tcp://127.0.0.1:{port}/{contract name}, printing one line per call.
// Usage: PortalServer.exe port newest-client-version [data-node-ip data-node-port]
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using Cross.Models;
using DomainAskServer;
using garbevik;
using Newtonsoft.Json.Linq;

namespace PortalServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PortalService : VerNego_IService, Ask_IService, DomainAsk_IService
    {
        private readonly SoftVersion _newestVer;
        private readonly string _nodeIp;
        private readonly short _nodePort;

        /// <summary> 各计算机的上报次数 </summary>
        public Dictionary<string, int> Reports { get; } = new Dictionary<string, int>();

        public PortalService(string strNewestVer, string strNodeIp, short nNodePort)
        {
            _newestVer = new SoftVersion(strNewestVer);
            _nodeIp = strNodeIp;
            _nodePort = nNodePort;
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2 && args.Length != 4)
            {
                Console.WriteLine("usage: PortalServer.exe port newest-client-version [data-node-ip data-node-port]");
                Environment.Exit(1);
            }

            var service = new PortalService(args[1], args.Length == 4 ? args[2] : null, args.Length == 4 ? short.Parse(args[3]) : (short)0);
            using (Open(short.Parse(args[0]), service))
            {
                Console.WriteLine("Portal stand-in on net.tcp://127.0.0.1:{0}/, newest client version {1}; Ctrl+C stops it", args[0], args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static ServiceHost Open(short nPort, PortalService service)
        {
            var host = new ServiceHost(service, new Uri(string.Format("net.tcp://127.0.0.1:{0}/", nPort)));
            var binding = new NetTcpBinding(SecurityMode.None);
            host.AddServiceEndpoint(typeof(VerNego_IService), binding, "VerNego_IService");
            host.AddServiceEndpoint(typeof(Ask_IService), binding, "Ask_IService");
            host.AddServiceEndpoint(typeof(DomainAsk_IService), binding, "DomainAsk_IService");
            host.Open();
            return host;
        }

        public EVerNegoResult VerNegoReq_V2024(VerNegoModel verNego, out Product2024Model retProductModel)
        {
            bool bOlder = SoftVersion.Compare(new SoftVersion(verNego.sClientVer), _newestVer) < 0;
            EVerNegoResult result = bOlder ? EVerNegoResult.e_HasNewVersion : EVerNegoResult.e_Sucess;
            retProductModel = bOlder ? null : new Product2024Model();

            Console.WriteLine("VerNegoReq_V2024: soft {0}, {1} of {2} on {3} (numid {4}, mac {5}) -> {6}", verNego.nSoftId,
                verNego.sClientVer, verNego.sUserName, verNego.sComputerName, verNego.sNumId, verNego.sMacId, result);
            return result;
        }

        public EVerNegoResult VerNegoReq(VerNegoModel verNego, out ProductModel retProductModel)
        {
            throw new NotSupportedException("VerNegoReq: clients of 2024 call VerNegoReq_V2024");
        }

        public bool AskDataServer(ref AskModel askModel)
        {
            if (_nodeIp != null)
            {
                askModel.sServerIp = _nodeIp;
                askModel.nServerPort = _nodePort;
            }

            Console.WriteLine("AskDataServer -> {0}", _nodeIp == null ? "no data node" : _nodeIp + ":" + _nodePort);
            return _nodeIp != null;
        }

        public bool AskDataServerOfWx(ref AskModel askModel, ref string refBuzBaseUrl)
        {
            throw new NotSupportedException("AskDataServerOfWx: for the WeChat client only");
        }

        public void AskReport()
        {
            string strComputerName = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>("computer_name", string.Empty);
            int nCount;
            lock (this.Reports)
            {
                this.Reports.TryGetValue(strComputerName, out nCount);
                this.Reports[strComputerName] = ++nCount;
            }

            Console.WriteLine("AskReport: {0}, report {1}", strComputerName, nCount);
        }

        public string DomainAskSimple(string strInputJson)
        {
            JObject input = JObject.Parse(strInputJson);
            var answer = new JObject { ["sServerIp"] = _nodeIp, ["nServerPort"] = _nodePort };

            Console.WriteLine("DomainAskSimple: {0} -> {1}", input.ToString(Newtonsoft.Json.Formatting.None), answer.ToString(Newtonsoft.Json.Formatting.None));
            return answer.ToString();
        }
    }
}
