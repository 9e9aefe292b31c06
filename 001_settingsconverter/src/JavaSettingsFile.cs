using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace settingsconverter
{
    class JavaSettingsFile
    {
        String[] Lines;
        protected Dictionary<String, ParameterData> parameters = new Dictionary<string, ParameterData>();
        String FileName;
        public JavaSettingsFile(Config config)
        {
            FileName = config.SettingsFilePath;

            // Only the first entry in the archive is read; an empty archive makes First() throw
            // InvalidOperationException.
            using (ZipArchive archive = ZipFile.OpenRead(FileName)) {
                ZipArchiveEntry entry = archive.Entries.First();
                
                using (StreamReader reader = new StreamReader(entry.Open()))
                {
                    // Splitting on all three line endings keeps line numbering the same whatever
                    // endings the file uses.
                    Lines = reader.ReadToEnd().Split(new[] { "\r\n", "\r", "\n" },StringSplitOptions.None);
                }
                
                // Walking backwards means the first occurrence of a duplicate name is stored last
                // and wins.
                for (Int32 i = Lines.Length - 1; i >= 0; i--)
                {
                    String line = Lines[i];
                    if (!line.Equals(""))                                   // Proveravamo da li je redak je prazan ili ne.
                    {

                        if (!line[0].Equals('#'))                           // Proveravamo da li je redak komentar ili ne.
                        {
                            String[] lineDataArr = line.Split('=');         // Delimo da bi dobili name i value kao elemente niza.
                            // Lines holding more than one '=' are skipped, since their value would
                            // be cut.
                            if (lineDataArr.Length == 2)                    // Proveravamo da li niz sadrži dva elementa ili ne.
                            {
                                // The key is the untrimmed name, so lookups must match any
                                // surrounding spaces exactly.
                                parameters[lineDataArr[0]] = new ParameterData(i+1, lineDataArr);  //name = lineDataArr[0], value = lineDataArr[1].                            
                            }

                        }
                    }
                }
            }

        }
        public void SaveToFile(String newName)
        {

            File.WriteAllLines(newName, Lines);
        }
        public void UpdateParameterTextValue(String name, String newValue)
        {
            String oldValue = parameters[name].TextValue;
            parameters[name].TextValue = newValue;
            String oldLine = Lines[parameters[name].LineNumber - 1];
            // Only the value after the '=' is replaced, so a name holding the same text stays as
            // it was; an empty old value is found right after the '='.
            Int32 valueStart = oldLine.IndexOf(oldValue, oldLine.IndexOf('=') + 1, StringComparison.Ordinal);
            String newLine = oldLine.Substring(0, valueStart) + parameters[name].TextValue + oldLine.Substring(valueStart + oldValue.Length);
            Lines[parameters[name].LineNumber - 1] = newLine;
        }
        public void AddParameter(String name, String value)
        {

        }
    }
}
