using XmlFiles;
using Xunit;

namespace K3.Tests.Infra
{
    public class SettingsProfileTests
    {
        [Fact]
        public void ShippedProfileIsFoundAndDecrypted()
        {
            // The profile name is read first and then used to open that profile's settings. The
            // shipped profile is expected to point at a local MySQL on port 3306.
            string profile = new PersistentSettingFileReader().GetProfileName();
            SettingsFile settings = new SettingsFileReader().GetSettingsFile(profile);

            Assert.Equal("K3", profile);
            Assert.Equal("MySQL", settings.GetServerType());
            Assert.Equal("127.0.0.1", settings.GetServerName());
            Assert.Equal("3306", settings.GetDbPort());
            Assert.Equal("k3", settings.GetDatabase());
        }
    }
}
