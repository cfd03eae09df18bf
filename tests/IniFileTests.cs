/*
 * Runs the settings-file class against a per-test temp file that Dispose deletes, checking that
 * reads of anything absent give an empty string and that writes stay inside their own section.
 */
using System;
using System.IO;
using Code;
using Xunit;

namespace Tests
{
    public class IniFileTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "ini-" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void ReadGivesEmptyForAMissingFileSectionOrKey()
        {
            INI_File ini = new INI_File(path);
            Assert.Equal("", ini.Read("SERVER_CONFIG", "SERVER_PORT"));

            File.WriteAllLines(path, new[] { "[OTHER]", "SERVER_PORT=1", "[SERVER_CONFIG]", " server_port = 2 " });
            // Section and key match regardless of case and surrounding spaces, and the same key
            // under [OTHER] is skipped.
            Assert.Equal("2", ini.Read("server_config", "SERVER_PORT"));
            Assert.Equal("", ini.Read("SERVER_CONFIG", "PASSWORD"));
            Assert.Equal("", ini.Read("MISSING", "SERVER_PORT"));
        }

        [Fact]
        public void WriteSetsTheKeyInItsOwnSection()
        {
            INI_File ini = new INI_File(path);
            ini.Write("SERVER_CONFIG", "SERVER_PORT", "1");
            ini.Write("OTHER", "SERVER_PORT", "2");
            ini.Write("SERVER_CONFIG", "PASSWORD", "secret");
            ini.Write("SERVER_CONFIG", "SERVER_PORT", "3");

            // Rewriting a key replaces its line in place, while a new key goes to the end of its
            // own section, before [OTHER].
            Assert.Equal(new[] { "[SERVER_CONFIG]", "SERVER_PORT=3", "PASSWORD=secret", "[OTHER]", "SERVER_PORT=2" }, File.ReadAllLines(path));
        }
    }
}
