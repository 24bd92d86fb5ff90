using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using bstwcf;
using Cross.Models;
using PortalServer;
using Xunit;

namespace garbevik.Tests
{
    /// <summary> 在 127.0.0.1 上运行 Portal 替身：PortWithNode 带数据结点，PortWithoutNode 不带，PortNoPortal 无人监听 </summary>
    public sealed class PortalFixture : IDisposable
    {
        public const short PortWithNode = 17882;
        public const short PortWithoutNode = 17883;
        public const short PortNoPortal = 17889;
        public const short DataNodePort = 17890;

        private readonly ServiceHost _hostWithNode;
        private readonly ServiceHost _hostWithoutNode;

        public PortalService Service { get; } = new PortalService("V2024.2.20240601", "127.0.0.1", DataNodePort);

        public PortalFixture()
        {
            _hostWithNode = PortalService.Open(PortWithNode, this.Service);
            _hostWithoutNode = PortalService.Open(PortWithoutNode, new PortalService("V2024.2.20240601", null, 0));
        }

        public void Dispose()
        {
            _hostWithNode.Close();
            _hostWithoutNode.Close();
        }
    }

    public class PortalTests : IClassFixture<PortalFixture>
    {
        private readonly PortalFixture _portal;

        public PortalTests(PortalFixture portal)
        {
            _portal = portal;
            AppSetting.GetRef().SoftId = 2024;
            AppSetting.GetRef().DeployMode = EDeployMode.eWcfDeployMode;
            MacHelperEx.ProbeIp = "127.0.0.1";
            UsePortal(PortalFixture.PortWithNode);
        }

        private static void UsePortal(short nPort)
        {
            WCFClientSetting.GetRef().PortalDataConf = new ServerConf() { ServerIp = "127.0.0.1", ServerPort = nPort };
        }

        private static void UseClientVersion(string strVersion)
        {
            var ver = new SoftVersion(strVersion);
            AppSetting.GetRef().MAIN_VERSION = ver.MainVer;
            AppSetting.GetRef().SUB_VERSION = ver.SubVer;
            AppSetting.GetRef().DATE_VERSION = ver.DateVer;
        }

        [Fact]
        public void VerNegoReq_OlderAndCurrentClient()
        {
            Product2024Model product;

            UseClientVersion("V2024.1.20240101");
            Assert.Equal(EVerNegoResult.e_HasNewVersion, VerNegoCCL.VerNegoReq("alice", out product));
            Assert.Null(product);

            UseClientVersion("V2024.2.20240601");
            Assert.Equal(EVerNegoResult.e_Sucess, VerNegoCCL.VerNegoReq("alice", out product));
            Assert.NotNull(product);
        }

        [Fact]
        public void AskDataServer_DataNodeGivenAndNot()
        {
            var askModel = new AskModel();
            ServerConf dataConf = new OpcodeAskCCL().AskDataServer(ref askModel);
            Assert.Equal("127.0.0.1", dataConf.ServerIp);
            Assert.Equal(PortalFixture.DataNodePort, dataConf.ServerPort);
            Assert.Equal(PortalFixture.DataNodePort, askModel.nServerPort);

            UsePortal(PortalFixture.PortWithoutNode);
            askModel = new AskModel();
            dataConf = new OpcodeAskCCL().AskDataServer(ref askModel);
            Assert.Null(dataConf.ServerIp);
            Assert.Null(askModel.sServerIp);
        }

        [Fact]
        public void NotWcfDeployMode_CallsNoPortal()
        {
            AppSetting.GetRef().DeployMode = EDeployMode.eLocalDirectMode;
            UsePortal(PortalFixture.PortNoPortal);
            var askModel = new AskModel();
            var domainAskModel = new DomainAskModel();

            Assert.Null(new OpcodeAskCCL().AskDataServer(ref askModel).ServerIp);
            new OpcodeAskCCL().AskReport();
            Assert.Null(new DomainAskCCL().DomainAsk(WCFClientSetting.GetRef().PortalDataConf, ref domainAskModel).ServerIp);
        }

        [Fact]
        public void AskReport_ComputerNameReachesPortal()
        {
            string strComputerName = Dns.GetHostName();
            int nBefore;
            _portal.Service.Reports.TryGetValue(strComputerName, out nBefore);

            Assert.False(new OpcodeAskCCL().AddHeaderEx("computer_name", strComputerName));
            new OpcodeAskCCL().AskReport();

            Assert.Equal(nBefore + 1, _portal.Service.Reports[strComputerName]);
        }

        [Fact]
        public void DomainAsk_AnswerInConfAndModel()
        {
            var domainAskModel = new DomainAskModel();
            ServerConf domainConf = new DomainAskCCL().DomainAsk(WCFClientSetting.GetRef().PortalDataConf, ref domainAskModel);

            Assert.Equal("127.0.0.1", domainConf.ServerIp);
            Assert.Equal(PortalFixture.DataNodePort, domainConf.ServerPort);
            Assert.Equal("127.0.0.1", domainAskModel.sServerIp);
            Assert.Equal(PortalFixture.DataNodePort, domainAskModel.nServerPort);
        }

        [Fact]
        public void NoPortalListening_CallThrows()
        {
            UsePortal(PortalFixture.PortNoPortal);
            Product2024Model product;

            Exception ex = Record.Exception(() => VerNegoCCL.VerNegoReq("alice", out product));

            Assert.True(ex is CommunicationException || ex is SocketException, "unexpected: " + ex);
        }
    }
}
