using System;
using System.IO;
using Xunit;

namespace RevitPlugin.Tests
{
    public class SettingsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public SettingsTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            Settings.Instance = null;
        }

        public void Dispose()
        {
            Settings.Instance = null;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Saved_settings_are_loaded_again()
        {
            Settings.Instance.WriteRFA = true;
            Settings.Instance.Save();
            Settings.Instance = null;

            Assert.True(Settings.Instance.WriteRFA);
        }

        [Fact]
        public void Custom_file_that_is_not_XML_gives_the_defaults()
        {
            File.WriteAllText(Path.Combine(folder, "RevitPlugin.xml"), "not xml");

            Assert.False(Settings.Instance.WriteRFA);
            Assert.True(Settings.Instance.WriteDC3);
        }
    }
}
