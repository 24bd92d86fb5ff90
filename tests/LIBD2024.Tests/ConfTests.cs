using System;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace garbevik.Tests
{
    public class AgentConfTests
    {
        [Fact]
        public void ParseConf_ReadsVersion20AgentSo()
        {
            using (new TempWorkDir())
            {
                string json = "{\"agent\":\"华东代理\",\"port\":7982}";
                File.WriteAllText(LibConst.AGENT_SO_FILE, "VERSION20" + Convert.ToBase64String(Encoding.UTF8.GetBytes(json)));

                JObject conf = AgentConf.GetRef().ParseConf();

                Assert.Equal("华东代理", (string)conf["agent"]);
                Assert.Equal(7982, (int)conf["port"]);
            }
        }

        [Fact]
        public void ParseConf_NoFileGivesNull()
        {
            using (new TempWorkDir())
            {
                Assert.Null(AgentConf.GetRef().ParseConf());
            }
        }
    }

    public class SoftVersionTests
    {
        [Fact]
        public void ParseVersion_SplitsAndFormatsBack()
        {
            var ver = new SoftVersion("V2024.2.20240601");

            Assert.Equal(2024, ver.MainVer);
            Assert.Equal(2, ver.SubVer);
            Assert.Equal("20240601", ver.DateVer);
            Assert.Equal("V2024.2.20240601", ver.ToVersionStr());
        }

        [Fact]
        public void ParseVersion_NotStdClears()
        {
            var ver = new SoftVersion(2024, 2, "20240601");

            Assert.False(ver.ParseVersion("2024.2.20240601"));
            Assert.Equal("V0.0.", ver.ToVersionStr());
        }

        [Fact]
        public void IsStdVersionStr_RefusesEachBadForm()
        {
            Assert.True(SoftVersion.IsStdVersionStr("V2024.1.20240101"));
            Assert.False(SoftVersion.IsStdVersionStr(null));
            Assert.False(SoftVersion.IsStdVersionStr("V2"));
            Assert.False(SoftVersion.IsStdVersionStr("X2024.1.20240101"));
            Assert.False(SoftVersion.IsStdVersionStr("V2024"));
            Assert.False(SoftVersion.IsStdVersionStr("V2024.1"));
        }

        [Fact]
        public void Compare_MainThenSubThenDateAsNumber()
        {
            Assert.Equal(1, SoftVersion.Compare(new SoftVersion("V2025.0.1"), new SoftVersion("V2024.9.9")));
            Assert.Equal(-1, SoftVersion.Compare(new SoftVersion("V2024.1.9"), new SoftVersion("V2024.2.1")));
            Assert.Equal(-1, SoftVersion.Compare(new SoftVersion("V2024.2.9"), new SoftVersion("V2024.2.10")));
            Assert.Equal(0, SoftVersion.Compare(new SoftVersion("V2024.2.10"), new SoftVersion("V2024.2.10")));
        }

        [Fact]
        public void VersionStr_FromAppSetting()
        {
            AppSetting appSetting = AppSetting.GetRef();
            appSetting.MAIN_VERSION = 2024;
            appSetting.SUB_VERSION = 1;
            appSetting.DATE_VERSION = "20240101";

            Assert.Equal("V2024.1.20240101", appSetting.VERSION_STR);
        }
    }

    public class ProductHelperTests
    {
        [Fact]
        public void SkuWordsAndName_KnownAndUnknownLevel()
        {
            Assert.Equal("STD", ProductHelper.GetProductSkuWords(EProductLevelType.eStandardLevel));
            Assert.Equal("旗舰版", ProductHelper.GetProductSkuName(EProductLevelType.eAdvancedLevel));
            Assert.Equal("UNKOWN!", ProductHelper.GetProductSkuWords((EProductLevelType)9));
            Assert.Equal("未知版本!", ProductHelper.GetProductSkuName((EProductLevelType)9));
        }
    }
}
