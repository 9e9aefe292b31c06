using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using Xunit;

// Both parts are run from the settings file's own folder, which is process-wide state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// Gives each test a new temporary working directory, as a user runs the programs from the
    /// folder that holds the settings file.
    /// </summary>
    public abstract class WorkingFolder : IDisposable
    {
        private readonly string _previous = Directory.GetCurrentDirectory();
        private readonly DirectoryInfo _folder = Directory.CreateTempSubdirectory();

        protected WorkingFolder()
        {
            Directory.SetCurrentDirectory(_folder.FullName);
        }

        /// <summary>Writes a settings archive whose one entry holds the given text.</summary>
        protected static void MakeArchive(string name, string text)
        {
            using ZipArchive archive = ZipFile.Open(name, ZipArchiveMode.Create);
            using StreamWriter writer = new StreamWriter(archive.CreateEntry("settings.cfg").Open());
            writer.Write(text);
        }

        /// <summary>Runs the Main of the program that holds the given class.</summary>
        protected static void RunProgram(Type programClass, params string[] args)
        {
            programClass.Assembly.EntryPoint!.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { args }, null);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previous);
            _folder.Delete(true);
        }
    }
}
