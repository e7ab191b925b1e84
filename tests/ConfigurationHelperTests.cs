/*
 * Checks that app settings written for a throwaway executable path are read back, and that a
 * missing key or a value the parser rejects gives the caller's default. Each test gets its own
 * random temp directory holding an empty client.exe whose path goes to every ConfigurationHelper
 * call, and Dispose deletes the whole directory.
 */
using System;
using System.IO;
using IXRARIO.Platform.Common;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>Options persist in "&lt;exe&gt;.config": what is written is read back; otherwise the default.</summary>
    public class ConfigurationHelperTests : IDisposable
    {
        private readonly string directory_ = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string exePath_;

        public ConfigurationHelperTests()
        {
            Directory.CreateDirectory(directory_);
            exePath_ = Path.Combine(directory_, "client.exe");
            // An empty file is enough, since the tests use only its path.
            File.WriteAllText(exePath_, "");
        }

        public void Dispose()
        {
            Directory.Delete(directory_, true);
        }

        [Fact]
        public void WrittenValueIsReadBackByALaterRead()
        {
            ConfigurationHelper.WriteAppSettingsValue(exePath_, "serviceURL", "http://127.0.0.1:1", false);
            // The second write to the same key replaces the first, so the read below gets port
            // 4403, not 1.
            ConfigurationHelper.WriteAppSettingsValue(exePath_, "serviceURL", "http://127.0.0.1:4403", false);
            ConfigurationHelper.WriteAppSettingsValue(exePath_, "limit", 25, n => n.ToString(), false);

            Assert.True(ConfigurationHelper.TryReadAppSettingsValue(exePath_, "serviceURL", "none", out string url, false));
            Assert.Equal("http://127.0.0.1:4403", url);
            Assert.True(ConfigurationHelper.TryReadAppSettingsValue(exePath_, "limit", int.Parse, 0, out int limit, false));
            Assert.Equal(25, limit);
        }

        [Fact]
        public void MissingKeyGivesDefault()
        {
            Assert.False(ConfigurationHelper.TryReadAppSettingsValue(exePath_, "absent", "fallback", out string value));
            Assert.Equal("fallback", value);
        }

        [Fact]
        public void RejectedValueGivesDefault()
        {
            // The stored text is not an int. The quiet read returns false with the default 50,
            // while passing true as the last argument lets the FormatException from int.Parse
            // through.
            ConfigurationHelper.WriteAppSettingsValue(exePath_, "limit", "not a number");

            Assert.False(ConfigurationHelper.TryReadAppSettingsValue(exePath_, "limit", int.Parse, 50, out int limit));
            Assert.Equal(50, limit);
            Assert.Throws<FormatException>(() => ConfigurationHelper.TryReadAppSettingsValue(exePath_, "limit", int.Parse, 50, out limit, true));
        }
    }
}
