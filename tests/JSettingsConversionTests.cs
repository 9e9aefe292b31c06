/*
 * Each test zips a settings text in a fresh working folder, then loads or converts it and reads
 * back the saved archive. Together they fix which lines are parameters, which duplicate changes,
 * and where added lines go.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using JSettingsConversion;
using Xunit;

namespace tests
{
    public class JSettingsConversionTests : WorkingFolder
    {
        /// <summary>Checks that the saved archive holds one entry, Configuration.cfg, and returns its text.</summary>
        private static string ReadSavedEntry(string name)
        {
            using ZipArchive archive = ZipFile.OpenRead(name);
            // Fails unless exactly one entry exists; saving names it Configuration.cfg, though
            // MakeArchive wrote settings.cfg.
            ZipArchiveEntry entry = Assert.Single(archive.Entries);
            Assert.Equal("Configuration.cfg", entry.FullName);
            using StreamReader reader = new StreamReader(entry.Open());
            return reader.ReadToEnd();
        }

        private static JavaSettingsFile Open(string name)
        {
            return new JavaSettingsFile(new Config(new[] { name }));
        }

        [Fact]
        public void ConvertsArchiveToArchiveWithNewSidSpec()
        {
            MakeArchive("dev.zip", "# motor\n\nSID\\ Spec\\ File\\ Name=\nKp=0.25");

            RunProgram(typeof(Config), "dev.zip");

            // Comment and blank lines survive, and the saved text gains a trailing newline.
            Assert.Equal("# motor\n\nSID\\ Spec\\ File\\ Name=Spc5.sid_spec\nKp=0.25\n", ReadSavedEntry("dev_new.cfg"));
        }

        [Fact]
        public void ParameterRules()
        {
            MakeArchive("dev.zip", "Kp2=0.25\nUrl=a=b\nKp2=2");
            JavaSettingsFile settings = Open("dev.zip");

            // A line with two equals signs is not taken as a parameter, so no key matches.
            Assert.Throws<KeyNotFoundException>(() => settings.UpdateParameterTextValue("Url", "c"));
            // Kp2 appears twice; the later line is the one changed.
            settings.UpdateParameterTextValue("Kp2", "1.5");
            settings.SaveToFile("out.zip");

            Assert.Equal("Kp2=0.25\nUrl=a=b\nKp2=1.5\n", ReadSavedEntry("out.zip"));
        }

        [Fact]
        public void AddedParametersEachGetTheirOwnLine()
        {
            MakeArchive("dev.zip", "# motor\nKp=0.25\n");
            JavaSettingsFile settings = Open("dev.zip");

            settings.AddParameter("Ki", "0.5");
            settings.AddParameter("Kd", "0.01");
            // Adding a key that already exists throws instead of duplicating it.
            Assert.Throws<System.ArgumentException>(() => settings.AddParameter("Kp", "1"));
            settings.SaveToFile("out.zip");

            // Added lines follow in call order after the existing ones.
            Assert.Equal("# motor\nKp=0.25\nKi=0.5\nKd=0.01\n", ReadSavedEntry("out.zip"));
        }
    }
}
