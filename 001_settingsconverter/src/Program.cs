/*
 * Reads the settings file named by the first argument, replaces one parameter's value, and writes
 * every line to a "_new" .cfg file beside the input.
 */
using System.IO;

namespace settingsconverter
{
    class Program
    {
        static void Main(string[] args)
        {
            Config conf = new Config(args);           
            
            JavaSettingsFile settings = new JavaSettingsFile(conf);
            settings.UpdateParameterTextValue("SID\\ Spec\\ File\\ Name", "Spc5.sid_spec");
            settings.SaveToFile(conf.CalculateNewName("_new", conf.CfgFileExt));
        }
    }
}
