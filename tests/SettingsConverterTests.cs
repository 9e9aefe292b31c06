/*
 * Runs the settingsconverter program on zipped settings and checks its plain-text output, its
 * handling of repeated or missing SID keys, and Config's naming and .cfg checks.
 */
using System.Collections.Generic;
using System.IO;
using settingsconverter;
using Xunit;

namespace tests
{
    public class SettingsConverterTests : WorkingFolder
    {
        [Fact]
        public void ConvertsArchiveToPlainTextWithNewSidSpec()
        {
            MakeArchive("dev.zip", "# motor\n\nSID\\ Spec\\ File\\ Name=\nKp=0.25");

            RunProgram(typeof(Config), "dev.zip");

            // The output is plain text, not an archive, and keeps the blank line.
            Assert.Equal(new[] { "# motor", "", "SID\\ Spec\\ File\\ Name=Spc5.sid_spec", "Kp=0.25" },
                File.ReadAllLines("dev_new.cfg"));
        }

        [Fact]
        public void ChangesFirstOccurrenceOfRepeatedKey()
        {
            MakeArchive("dev.zip", "SID\\ Spec\\ File\\ Name=Spec\nSID\\ Spec\\ File\\ Name=b.sid_spec");

            RunProgram(typeof(Config), "dev.zip");

            // Only the first matching line changes; the second keeps its value.
            Assert.Equal(new[] { "SID\\ Spec\\ File\\ Name=Spc5.sid_spec", "SID\\ Spec\\ File\\ Name=b.sid_spec" },
                File.ReadAllLines("dev_new.cfg"));
        }

        [Fact]
        public void ArchiveWithoutSidKeyThrowsAndWritesNothing()
        {
            MakeArchive("dev.zip", "Kp=0.25");

            Assert.Throws<KeyNotFoundException>(() => RunProgram(typeof(Config), "dev.zip"));
            // The missing key throws before any output file is created.
            Assert.False(File.Exists("dev_new.cfg"));
        }

        [Fact]
        public void NamesAndExtensionRules()
        {
            Assert.Equal("dev_new.cfg", new Config(new[] { "dev.zip" }).CalculateNewName("_new", "cfg"));
            // The folder is kept and joined with a backslash even though the input used a slash.
            Assert.Equal("cfg\\dev_new.cfg", new Config(new[] { "cfg/dev.zip" }).CalculateNewName("_new", "cfg"));
            // The extension check ignores case, and a name with no extension is not .cfg.
            Assert.True(new Config(new[] { "dev.CFG" }).IsSettingsFileCfg());
            Assert.False(new Config(new[] { "dev.zip" }).IsSettingsFileCfg());
            Assert.False(new Config(new[] { "dev" }).IsSettingsFileCfg());
        }
    }
}
