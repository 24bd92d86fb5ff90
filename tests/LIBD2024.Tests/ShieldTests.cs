using System.IO;
using Xunit;

namespace garbevik.Tests
{
    public class LicenseStorageTests
    {
        private const int SoftId = 9901;

        [Fact]
        public void RegeditHelper_WriteReadDelLicense()
        {
            Assert.True(RegeditHelper.WriteLicense(SoftId, "stored-licence"));
            Assert.Equal("stored-licence", RegeditHelper.ReadLicense(SoftId));

            RegeditHelper.DelLicense(SoftId);
            Assert.Equal("", RegeditHelper.ReadLicense(SoftId));
        }

        [Fact]
        public void ShieldHelper_ReadLicense_FileFirstThenRegistry()
        {
            using (new TempWorkDir())
            {
                RegeditHelper.WriteLicense(SoftId, " stored-licence \r\n");
                Assert.Equal("stored-licence", ShieldHelper.ReadLicense(SoftId));

                File.WriteAllText("license.lic", "\tfile-licence \n");
                Assert.Equal("file-licence", ShieldHelper.ReadLicense(SoftId));
            }
        }

        [Fact]
        public void ShieldHelper_ReadLicense_LockDellicDeletesStored()
        {
            using (new TempWorkDir())
            {
                RegeditHelper.WriteLicense(SoftId, "stored-licence");
                File.WriteAllText("lock.dellic", "");

                Assert.Equal("", ShieldHelper.ReadLicense(SoftId));
                Assert.Equal("", RegeditHelper.ReadLicense(SoftId));
            }
        }
    }

    public class LicenseCheckTests
    {
        [Fact]
        public void CheckLicFormat_RefusesWithError()
        {
            string strError;

            Assert.False(ShieldHelper.CheckLicFormat(1, "abc", out strError));
            Assert.Equal("授权码不合法，请输入正确的授权码（Error: 002）！, len=3", strError);

            Assert.False(ShieldHelper.CheckLicFormat(1, "test" + new string('0', 32), out strError));
            Assert.Equal("授权码不合法，请输入正确的授权码（Error: 002）！, len=36", strError);

            Assert.False(ShieldHelper.CheckLicFormat(1, new string('A', 46), out strError));
            Assert.Equal("授权码不合法，请输入正确的授权码（Error: 003）！", strError);
        }

        [Fact]
        public void IsTryUse_EmptyOrTestPrefix()
        {
            Assert.True(ShieldHelper.IsTryUse(""));
            Assert.True(ShieldHelper.IsTryUse("test-licence"));
            Assert.False(ShieldHelper.IsTryUse("stored-licence"));
        }
    }

    public class NumIdTests
    {
        [Fact]
        public void CheckNumId_StoresOnceAndKeepsIt()
        {
            string strNumId = ShieldHelper.CheckNumId();

            Assert.Matches(@"^[A-Z]{3}_\d{6}_\d{8}$", strNumId);
            Assert.Equal(strNumId, ShieldHelper.CheckNumId());
            Assert.Equal(strNumId, RegeditHelper.ReadNumId());
        }
    }
}
