// Stand-in for the maker's shared configuration library, which can't be had: a small settings
// store over System.Configuration files. A group is a section group, a section an
// AppSettingsSection and a setting one of its keys.
using System;
using System.Configuration;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Common.Config
{
    public sealed class AppConfiguration
    {
        private static readonly object s_lock = new object();
        private static AppConfiguration s_user;
        private static AppConfiguration s_local;
        private static bool s_localOpened;

        private readonly Configuration m_config;

        private AppConfiguration(string path)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = path;
            m_config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// The per-user store: QuantUIConfiguration/user.config in the user's application-data
        /// folder, created on the first write.
        /// </summary>
        public static AppConfiguration GetUserConfiguration()
        {
            lock (s_lock)
            {
                if (s_user == null)
                    s_user = new AppConfiguration(Path.Combine(Environment.GetFolderPath(
                        Environment.SpecialFolder.ApplicationData), "QuantUIConfiguration", "user.config"));
                return s_user;
            }
        }

        /// <summary>
        /// The local store: the running program's own configuration file, or null when it has none.
        /// </summary>
        public static AppConfiguration GetLocalConfiguration()
        {
            lock (s_lock)
            {
                if (!s_localOpened)
                {
                    string path = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                    s_local = File.Exists(path) ? new AppConfiguration(path) : null;
                    s_localOpened = true;
                }
                return s_local;
            }
        }

        public ConfigurationSection GetSection(string group, string section)
        {
            ConfigurationSectionGroup sectionGroup = m_config.GetSectionGroup(group);
            return (sectionGroup != null) ? sectionGroup.Sections.Get(section) : null;
        }

        public string GetString(string group, string section, string setting)
        {
            return GetString(GetSection(group, section) as AppSettingsSection, setting);
        }

        public string GetString(string section, string setting)
        {
            return GetString(m_config.GetSection(section) as AppSettingsSection, setting);
        }

        private static string GetString(AppSettingsSection section, string setting)
        {
            KeyValueConfigurationElement element = (section != null) ? section.Settings[setting] : null;
            return (element != null) ? element.Value : null;
        }

        public string GetValue(string group, string section, string setting, string defaultValue)
        {
            return GetString(group, section, setting) ?? defaultValue;
        }

        public bool GetValue(string group, string section, string setting, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetString(group, section, setting), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Stores the value and saves the file; a null value removes the setting.
        /// </summary>
        public void SetString(string group, string section, string setting, string value)
        {
            lock (s_lock)
            {
                if (value == null)
                {
                    RemoveString(group, section, setting);
                    return;
                }

                ConfigurationSectionGroup sectionGroup = m_config.GetSectionGroup(group);
                if (sectionGroup == null)
                {
                    sectionGroup = new ConfigurationSectionGroup();
                    m_config.SectionGroups.Add(group, sectionGroup);
                }

                AppSettingsSection appSettings = sectionGroup.Sections.Get(section) as AppSettingsSection;
                if (appSettings == null)
                {
                    appSettings = new AppSettingsSection();
                    appSettings.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                    sectionGroup.Sections.Add(section, appSettings);
                }

                appSettings.Settings.Remove(setting);
                appSettings.Settings.Add(setting, value);
                Save();
            }
        }

        public void RemoveString(string group, string section, string setting)
        {
            lock (s_lock)
            {
                AppSettingsSection appSettings = GetSection(group, section) as AppSettingsSection;
                if (appSettings != null && appSettings.Settings[setting] != null)
                {
                    appSettings.Settings.Remove(setting);
                    Save();
                }
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_config.FilePath));
            m_config.Save(ConfigurationSaveMode.Full);
        }
    }
}
