using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Xunit;

namespace garbevik.Tests
{
    public class MacHelperExTests
    {
        [Fact]
        public void GetAllMacs_ProbedCardFirst_GetMacWithDashes()
        {
            NetworkInterface ownCard = NetworkInterface.GetAllNetworkInterfaces().First(ni =>
                ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && ni.GetIPProperties().UnicastAddresses.Any(ua => ua.Address.AddressFamily == AddressFamily.InterNetwork));
            string ownIp = ownCard.GetIPProperties().UnicastAddresses
                .First(ua => ua.Address.AddressFamily == AddressFamily.InterNetwork).Address.ToString();
            MacHelperEx.ProbeIp = ownIp;

            List<SNetCard> card_lst = MacHelperEx.GetAllMacs();
            string mac = MacHelperEx.GetMac();

            Assert.Equal(ownIp, card_lst[0].ip);
            Assert.Equal(100, card_lst[0].order_num);
            Assert.Matches("^([0-9A-F]{2}-){5}[0-9A-F]{2}$", mac);
            Assert.Equal(ownCard.GetPhysicalAddress().ToString(), mac.Replace("-", ""));
        }

        [Fact]
        public void GetBestMacAndAllMacsStr_OfCardList()
        {
            var card_lst = new List<SNetCard>
            {
                new SNetCard { mac = "02-00-00-00-00-01", ip = "10.0.0.1" },
                new SNetCard { mac = "02-00-00-00-00-02", ip = "10.0.0.2" },
            };

            Assert.Equal("02-00-00-00-00-01", MacHelperEx.GetBestMac(card_lst));
            Assert.Equal("02-00-00-00-00-01[10.0.0.1], 02-00-00-00-00-02[10.0.0.2]", MacHelperEx.GetAllMacsStr(card_lst));
            Assert.Equal("", MacHelperEx.GetBestMac(new List<SNetCard>()));
            Assert.Equal("", MacHelperEx.GetAllMacsStr(new List<SNetCard>()));
        }
    }
}
