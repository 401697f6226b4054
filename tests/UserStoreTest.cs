using System;
using System.Configuration;
using System.IO;

namespace QuantUIConfiguration.Tests
{
    /// <summary>
    /// Every test class derives from this, so the per-user store lives in a new temporary folder
    /// (the application-data folder follows XDG_CONFIG_HOME under Mono) before the first test runs.
    /// </summary>
    public abstract class UserStoreTest
    {
        protected static readonly string UserConfigFolder =
            Path.Combine(Path.GetTempPath(), "QuantUIConfiguration.Tests." + Guid.NewGuid().ToString("N"));

        protected static readonly string UserConfigFile = Path.Combine(UserConfigFolder, "QuantUIConfiguration", "user.config");

        static UserStoreTest()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", UserConfigFolder);

            // A user file that an earlier run left, which the store opens when it is first used.
            Directory.CreateDirectory(Path.GetDirectoryName(UserConfigFile));
            File.WriteAllText(UserConfigFile, "<configuration><configSections><sectionGroup name=\"UI\">" +
                "<section name=\"EarlierRun\" type=\"" + typeof(AppSettingsSection).AssemblyQualifiedName + "\" />" +
                "</sectionGroup></configSections><UI><EarlierRun><add key=\"Text\" value=\"kept\" /></EarlierRun></UI></configuration>");
        }

        /// <summary>Opens a configuration file apart from the store, as a second run or another program would.</summary>
        protected static Configuration OpenFile(string path)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = path;
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
    }
}
