/*
 * Derives the settings file's path, bare name, extension and directory from the first command-line
 * argument, and builds sibling output paths from them. The constructor fills all four fields once,
 * and the properties only read them, so IsSettingsFileCfg and CalculateNewName depend on
 * construction having succeeded.
 */
using System;
using System.IO;

namespace settingsconverter
{
    public class Config
    {
        #region Osnovni podaci o fajlu koji prosledjujemo kao argument.
        private String _settingsFilePath;
        private String _settingsFileName;
        private String _settingsFileExt;
        private String _settingsDirName;
        #endregion Osnovni podaci o fajlu koji prosledjujemo kao argument.
        #region Svojstva koja vraćaju neke od vrednosti u fajlu.
        public String SidSpecification
        {
            get { return "BLDCPosStateParams Version-8"; }
        }

        public String SettingsFilePath
        {
            get { return _settingsFilePath; }
        }

        public String SettingsFileName
        {
            get { return _settingsFileName; }
        }

        public String SettingsFileExt
        {
            get { return _settingsFileExt; }
        }

        public String SettingsDirName
        {
            get { return _settingsDirName; }
        }

        public String CfgFileExt
        {
            get { return "cfg"; }
        }

        #endregion Svojstva koja vraćaju neke od vrednosti u fajlu.

        public Config(String[] args)
        {
            
            // The file path is the first argument; an empty args throws IndexOutOfRangeException.
            _settingsFilePath = args[0];
            _settingsFileName = Path.GetFileNameWithoutExtension(SettingsFilePath);
            // Path.GetExtension keeps the leading dot, which Trim removes, so "dir\\a.CFG" gives
            // "CFG"; a path with no extension gives an empty string.
            _settingsFileExt = Path.GetExtension(SettingsFilePath).Trim('.');
            _settingsDirName = Path.GetDirectoryName(SettingsFilePath);
            // A bare file name such as "a.cfg" has an empty directory, so no separator is added
            // and built names stay relative.
            if (_settingsDirName != "")
            {
                _settingsDirName += "\\";
            }

        }

        public Boolean IsSettingsFileCfg()
        {
            if (CheckFileExt(CfgFileExt)) { return true; } else { return false; }
        }

        private Boolean CheckFileExt(String extension)
        {
            // Only the stored extension is lowercased, so "CFG" matches "cfg".
            if (SettingsFileExt.ToLower() == extension)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public String CalculateNewName(String suffix, String extension)
        {
            // With directory "C:\\s\\", name "a", suffix "_new" and extension "cfg", this gives
            // "C:\\s\\a_new.cfg".
            return SettingsDirName + SettingsFileName + suffix + "." + extension;
        }
    }
}
