/*
 * Reads the first entry of a zip archive as key=value text, keeps every line in memory and indexes
 * the parameters by key with 1-based line numbers. Updates and additions change both the
 * dictionary entry and the matching line text, so the two must stay in step. SaveToFile writes all
 * lines, comments and blanks included, into a new archive under a fixed entry name.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;



namespace JSettingsConversion
{
    public class JavaSettingsFile
    {
        /// <summary>
        /// Every line of the entry, comments and blanks included; this array is what gets saved.
        /// </summary>
        private string[] Lines;
        private string FileName;
        /// <summary>
        /// Keys are the untrimmed text before '=', while ParameterData.Name is trimmed, so "a = 1"
        /// is stored under "a ".
        /// </summary>
        public Dictionary<string, ParameterData> parameters = new Dictionary<string, ParameterData>();
        /// <summary>
        /// 1-based number of the last non-empty line; AddParameter writes just after it.
        /// </summary>
        private int lastNonEmptyLineNumber = 0;
        

        //Open a file, read/create the paramter list
        public JavaSettingsFile(Config config)
        {
            FileName = config.SettingsFilePath;

            using (ZipArchive archive = ZipFile.OpenRead(FileName))
            {
                ZipArchiveEntry settingsFile = archive.Entries.First();
                string line;
                string[] lineParts;
                using (StreamReader reader = new StreamReader(settingsFile.Open()))
                {
                    // A trailing line break yields a final empty element.
                    Lines = reader.ReadToEnd().Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                }
                for (int i = 0; i <= Lines.Length - 1; i++)
                { 
                    line = Lines[i];
                    if (line.Equals(""))
                    { 
                                        continue; 
                    }
                    // Comment lines also count as non-empty.
                    lastNonEmptyLineNumber = i + 1;
                    if (line[0].Equals('#'))
                    {
                        continue;
                    }
                    lineParts = line.Split('=');
                    // Lines with no '=' or with several, such as "url=a=b", are not indexed.
                    if (lineParts.Length == 2)
                    {
                        // A repeated key keeps only its last line.
                        parameters[lineParts[0]] = new ParameterData(i + 1, lineParts);
                    }
                }
            }             
        }

        //Save file under a speified name
        public void SaveToFile(string newName)
        {
            using (var outStream = new MemoryStream())
            {
                // The memory stream is left open because disposing the archive writes its
                // directory; copying must come after that.
                using (var archive = new ZipArchive(outStream, ZipArchiveMode.Create, true))
                {
                    var fileInArchive = archive.CreateEntry("Configuration.cfg");
                    using (var entryStream = fileInArchive.Open())
                    using (var streamWriter = new StreamWriter(entryStream))
                    {
                        //write file lines
                        foreach (string line in this.Lines)
                        {
                            // WriteLine ends each element with a newline, so a trailing empty
                            // element adds one more line ending.
                            streamWriter.WriteLine(line);
                        }
                    }
                }

                using (var fileStream = new FileStream(newName, FileMode.Create))
                {
                    outStream.Seek(0, SeekOrigin.Begin);
                    outStream.CopyTo(fileStream);
                }
            }
        }

        public void UpdateParameterTextValue(string name, string newValue)
        {
            string oldValue = parameters[name].TextValue;
            parameters[name].TextValue = newValue;
            // Only the value after the '=' is replaced, so a key holding the same text stays as it
            // was; an empty old value is found right after the '='.
            string oldLine = Lines[parameters[name].LineNumber - 1];
            // Ordinal search; values are trimmed, so the trimmed text is what is searched for.
            int valueStart = oldLine.IndexOf(oldValue, oldLine.IndexOf('=') + 1, StringComparison.Ordinal);
            string newLine = oldLine.Substring(0, valueStart) + parameters[name].TextValue + oldLine.Substring(valueStart + oldValue.Length);
            Lines[parameters[name].LineNumber - 1] = newLine;
        }

        public void AddParameter(string name, string value)
        {
            parameters.Add(name, new ParameterData(lastNonEmptyLineNumber + 1, new string[] {name, value}));
            // Only when no line follows the last non-empty one is the array grown.
            if (lastNonEmptyLineNumber + 1 > Lines.Length)
            {
                Array.Resize(ref Lines, Lines.Length + 1);
            }
            // The post-increment places successive additions on consecutive lines.
            Lines[lastNonEmptyLineNumber++] = parameters[name].Name + "=" + parameters[name].TextValue;
        }
    }
    public class ParameterData
    {
        public string Name { get; set; }
        public string TextValue { get; set; }
        public int LineNumber { get; set; }

        public ParameterData(int lineNumber, string[] lineData)
        {
            // Spaces around '=' are dropped here, but the original line keeps them.
            Name = lineData[0].Trim();
            TextValue = lineData[1].Trim();
            LineNumber = lineNumber;
        }
    }
}
