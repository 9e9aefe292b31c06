/*
 * Main loads the settings file named in the arguments, sets the SID spec file name to
 * Spc5.sid_spec, and saves it with a _new suffix.
 */
namespace JSettingsConversion
{
    public class Program
    {
        static void Main(string[] args)
        {
            Config config = new Config(args);
            JavaSettingsFile settings = new JavaSettingsFile(config);
            settings.UpdateParameterTextValue("SID\\ Spec\\ File\\ Name", "Spc5.sid_spec");
            settings.SaveToFile(config.CalculateNewName("_new", config.CfgFileExt));
        }
    }
}
