/*
 * Splits the path given as the first command-line argument into directory, base name and
 * extension, and builds sibling file names from those parts. The directory part keeps a trailing
 * backslash when it is not empty, so CalculateNewName can simply join the pieces.
 */
using System;
using System.IO;

namespace JSettingsConversion
{
    public class Config
    {
        private string _settingsFilePath;
        private string _settingsFileName;
        private string _settingsFileExt;
        private string _settingsDirName;
        public string SidSpecification => "BLDCPosStateParams Version-8";

        public string SettingsFilePath => _settingsFilePath;
        public string SettingsFileName => _settingsFileName;
        public string SettingsFileExt => _settingsFileExt;
        public string SettingsDirName => _settingsDirName;
        public string CfgFileExt => "cfg";
        

        public Config(string[] args)
        {
            // The array must hold at least one element, or this indexing throws.
            _settingsFilePath = args[0];
            _settingsFileName = Path.GetFileNameWithoutExtension(SettingsFilePath);
            // The extension is stored without its dot and with its original case, so "set.CFG"
            // gives "CFG".
            _settingsFileExt = Path.GetExtension(SettingsFilePath).Trim('.');
            _settingsDirName = Path.GetDirectoryName(SettingsFilePath);
            // A bare file name has an empty directory, and no separator is added, so new names
            // stay relative.
            if (_settingsDirName != "")
            {
                _settingsDirName += "\\";
            }
        }

        public bool IsSettingsFileCfg()
        {
            if (CheckFileExt(CfgFileExt))
            { return true; }
            else { return false; }
        }

        private bool CheckFileExt(string extension)
        {
            if (SettingsFileExt.ToLower() == extension)
            { return true; }
            else { return false; }
        }

        public string CalculateNewName(string suffix, string extension)
        {
            // For "C:\data\set.cfg", suffix "_new" and extension "cfg", this gives
            // "C:\data\set_new.cfg".
            return SettingsDirName + SettingsFileName + suffix + "." + extension;
        }
    }
}
