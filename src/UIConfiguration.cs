using System;
using System.Configuration;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Common.Config;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// Provides API for managing UI configuration settings for the Quantitation suite of applications
    /// </summary>
    public sealed partial class UIConfiguration
    {
        /// <summary>
        /// Category used for error traces.
        /// </summary>
        private const string CatError = "[ERROR] " + "UIConfiguration";

        /// <summary>
        /// Name of the group
        /// </summary>
        public const string GroupName = "UI";

        /// <summary>
        /// Name of the general section within the configuration.
        /// </summary>
        private const string GeneralSectionName = "General";

        /// <summary>
        /// Name of the styles section within the configuration.
        /// </summary>
        private const string StylesSectionName = "Styles";

        /// <summary>
        /// Name of the graphics section within the configuration.
        /// </summary>
        private const string GraphicsSectionName = "Graphics";

        /// <summary>
        /// Maximum number of recent batches.
        /// </summary>
        private const int MaxRecentBatches = 9;

        /// <summary>
        /// Constructor is private, making this class literally ‘static’
        /// </summary>
        private UIConfiguration()
        {
            // class can not be instantiated
        }

        #region Generic private get/set methods

        internal static string GetLocalValue(string group, string section, string setting)
        {
            // Reads from the local configuration. A missing configuration gives null rather than a
            // default.
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return null;

            return config.GetString(group, section, setting);
        }

        /// <summary>
        /// Get the value of a user setting based on group, section and setting name
        /// </summary>
        /// <param name="group"></param>
        /// <param name="section"></param>
        /// <param name="settings"></param>
        /// <param name="defaultValue"></param>
        /// <returns>the setting string value as a string</returns>
        public static string GetUserValue(string group, string section, string settings, string defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;

            // The string overload hands its default to the configuration object and returns it
            // directly when no configuration exists.
            return config.GetValue(group, section, settings, defaultValue);
        }

        /// <summary>
        /// Save setting to configuration
        /// </summary>
        /// <param name="group"></param>
        /// <param name="section"></param>
        /// <param name="settings"></param>
        /// <param name="value"></param>
        public static void SetUserValue(string group, string section, string settings, string value)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config != null)
                config.SetString(group, section, settings, value);
        }

        /// <summary>
        /// Gets the value of the specified option from the user-level configuration data. 
        /// If the configuration option does not exist, the specified default value is returned.
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="settings">Name of the settings to retrieve.</param>
        /// <param name="type">Type of the enumeration to use when parsing the configuration value.</param>
        /// <param name="defaultValue">The value returned if no setting is found in the configuration.</param>
        /// <returns>The value retrieved from the configuration or the default value.</returns>
        public static Enum GetUserEnumValue(string group, string section, string settings, Type type, Enum defaultValue)
        {
            string value = GetUserValue(group, section, settings, null);
            // Both null and empty text give the default without attempting a parse.
            if (string.IsNullOrEmpty(value))
                return defaultValue;

            try
            {
                // Parsing ignores case. Enum.Parse also accepts a numeric string, so a number
                // stored here comes back as that enum value even if no named member has it.
                return (Enum)Enum.Parse(type, value, true);
            }
            catch (ArgumentException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }

            return defaultValue;
        }

        /// <summary>
        /// Sets the value of the specified option to the user-level configuration data. 
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="settings">Name of the settings to retrieve.</param>
        /// <param name="value">Value to set.</param>
        public static void SetUserEnumValue(string group, string section, string settings, Enum value)
        {
            // Stores the member name from ToString. A combined flags value is stored as a
            // comma-separated list of names, which Enum.Parse reads back.
            SetUserValue(group, section, settings, value.ToString());
        }

        #endregion

        #region Boolean get/set methods

        private static bool GetValue(AppConfiguration config, string group, string section, string setting, bool defaultValue)
        {
            string s = (config != null) ? config.GetString(group, section, setting) : null;
            // A missing key gives the default. A key that is present but holds other text does not
            // fall back and reads as false.
            if (s == null)
                return defaultValue;

            // Only the exact lowercase text "true" is read as true. "True", "1" or "yes" all read
            // as false rather than falling back to the default. This matches the "true"/"false"
            // text written by the boolean setter.
            return ("true" == s);
        }

        /// <summary>
        /// Gets the value of the specified option from the user-level configuration data. 
        /// If the configuration option does not exist, the specified default value is returned.
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to retrieve.</param>
        /// <param name="defaultValue">The value returned if no setting is found in the configuration.</param>
        /// <returns>The value retrieved from the configuration or the default value.</returns>
        public static bool GetUserValue(string group, string section, string setting, bool defaultValue)
        {
            // The boolean lookup against the user configuration. A missing configuration is
            // treated like a missing key.
            return GetValue(AppConfiguration.GetUserConfiguration(), group, section, setting, defaultValue);
        }

        /// <summary>
        /// Gets the value of the specified option from the local-level configuration data. 
        /// If the configuration option does not exist, the specified default value is returned.
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to retrieve.</param>
        /// <param name="defaultValue">The value returned if no setting is found in the configuration.</param>
        /// <returns>The value retrieved from the configuration or the default value.</returns>
        public static bool GetLocalValue(string group, string section, string setting, bool defaultValue)
        {
            // The same boolean rules applied to the local configuration.
            return GetValue(AppConfiguration.GetLocalConfiguration(), group, section, setting, defaultValue);
        }

        /// <summary>
        /// Sets the value of the specified option to the user-level configuration data. 
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to set.</param>
        /// <param name="value">Value to set.</param>
        public static void SetUserValue(string group, string section, string setting, bool value)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config != null)
                config.SetString(group, section, setting, value ? "true" : "false");
            else
                Trace.WriteLineIf(ts.TraceError, "AppConfiguration object is not available.", CatError);
        }

        /// <summary>
        /// Gets the value of the specified option from the user-level configuration data. 
        /// If the configuration option does not exist, the specified default value is returned.
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to retrieve.</param>
        /// <param name="defaultValue">The value returned if no setting is found in the configuration.</param>
        /// <returns>The value retrieved from the configuration or the default value.</returns>
        public static int GetUserValue(string group, string section, string setting, int defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;

            string s = config.GetString(group, section, setting);
            int value = defaultValue;
            if (s != null)
            {
                try
                {
                    // Parsing uses the invariant culture, so the stored text must not contain
                    // culture-specific group separators. Text outside the int range raises
                    // OverflowException, which is not caught here and reaches the caller.
                    value = int.Parse(s, CultureInfo.InvariantCulture);
                }
                catch (FormatException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, string.Format(CultureInfo.InvariantCulture,
                        "Exception while GetValue - Group:{0}, Section:{1}, Setting:{2}\r\n{3}", group, section, setting, ex.ToString()), CatError);
                    value = defaultValue;
                }
            }

            return value;
        }

        /// <summary>
        /// Sets the value of the specified option to the user-level configuration data. 
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to set.</param>
        /// <param name="value">Value to set.</param>
        public static void SetUserValue(string group, string section, string setting, int value)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config != null)
                config.SetString(group, section, setting, value.ToString(CultureInfo.InvariantCulture));
            else
                Trace.WriteLineIf(ts.TraceError, "AppConfiguration object is not available.", CatError);
        }

        /// <summary>
        /// Gets the value of the specified option from the user-level configuration data. 
        /// If the configuration option does not exist, the specified default value is returned.
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to retrieve.</param>
        /// <param name="defaultValue">The value returned if no setting is found in the configuration.</param>
        /// <returns>The value retrieved from the configuration or the default value.</returns>
        public static short GetUserValue(string group, string section, string setting, short defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;

            string s = config.GetString(group, section, setting);
            short value = defaultValue;
            if (s != null)
            {
                try
                {
                    // A value outside -32768..32767 raises OverflowException. It is logged by the
                    // general handler below and then rethrown.
                    value = short.Parse(s, CultureInfo.InvariantCulture);
                }
                catch (FormatException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, string.Format(CultureInfo.InvariantCulture,
                        "Exception while GetValue - Group:{0},  Section:{1}, Setting:{2}\r\n{3}", group, section, setting, ex.ToString()), CatError);
                    value = defaultValue;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
            }

            return value;
        }

        /// <summary>
        /// Sets the value of the specified option to the user-level configuration data. 
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to set.</param>
        /// <param name="value">Value to set.</param>
        public static void SetUserValue(string group, string section, string setting, short value)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config != null)
                config.SetString(group, section, setting, value.ToString(CultureInfo.InvariantCulture));
            else
                Trace.WriteLineIf(ts.TraceError, "AppConfiguration object is not available.", CatError);
        }

        /// <summary>
        /// Gets the value of the specified option from the user-level configuration data. 
        /// If the configuration option does not exist, the specified default value is returned.
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to retrieve.</param>
        /// <param name="defaultValue">The value returned if no setting is found in the configuration.</param>
        /// <returns>The value retrieved from the configuration or the default value.</returns>
        public static Color GetUserValue(string group, string section, string setting, Color defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            // A missing configuration and a missing key both lead to the default below.
            string s = (config != null) ? config.GetString(group, section, setting) : null;
            if (s != null)
            {
                try
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));
                    // The ColorConverter reads the same invariant text that SetUserValue writes. A
                    // named colour such as LightGray is stored by name, while other colours are
                    // stored as their components.
                    return (Color)converter.ConvertFrom(null, CultureInfo.InvariantCulture, s);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, "Invalid configuration: Group=" + group
                        + ", Section=" + section + ", Setting=" + setting + "\r\n" + ex, CatError);
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Sets the value of the specified option to the user-level configuration data. 
        /// </summary>
        /// <param name="group">Name of the group containing the section of settings.</param>
        /// <param name="section">Name of the section containing the desired settings.</param>
        /// <param name="setting">Name of the settings to set.</param>
        /// <param name="color">Value to set.</param>
        public static void SetUserValue(string group, string section, string setting, Color color)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return;

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));
            // The invariant culture is used on write for the same reason as on read, so the list
            // separator between components does not depend on the locale.
            config.SetString(group, section, setting, converter.ConvertToString(null, CultureInfo.InvariantCulture, color));
        }

        /// <summary>
        /// Gets the value of the specified option from the user-level configuration data. 
        /// If the configuration option does not exist, the specified default value is returned.
        /// </summary>
        /// <param name="groupName">Name of the group containing the section of settings.</param>
        /// <param name="sectionName">Name of the section containing the desired settings.</param>
        /// <param name="settingName">Name of the settings to retrieve.</param>
        /// <param name="defaultValue">The value returned if no setting is found in the configuration.</param>
        /// <returns>The value retrieved from the configuration or the default value.</returns>
        public static double GetUserValue(string groupName, string sectionName, string settingName, double defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;

            string s = config.GetString(groupName, sectionName, settingName);
            double value = defaultValue;
            try
            {
                if (s != null)
                    value = double.Parse(s, CultureInfo.InvariantCulture);
            }
            catch (FormatException ex)
            {
                Trace.WriteLineIf(ts.TraceError, string.Format(CultureInfo.InvariantCulture,
                        "Exception while GetValue - Group:{0}, Section:{1}, Setting:{2}\r\n{3}", groupName, sectionName, settingName, ex), CatError);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Sets the value of the specified option to the user-level configuration data. 
        /// </summary>
        /// <param name="groupName">Name of the group containing the section of settings.</param>
        /// <param name="sectionName">Name of the section containing the desired settings.</param>
        /// <param name="settingName">Name of the settings to set.</param>
        /// <param name="value">Value to set.</param>
        public static void SetUserValue(string groupName, string sectionName, string settingName, double value)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config != null)
              config.SetString(groupName, sectionName, settingName, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the number format through configuration
        /// </summary>
        /// <param name="col"></param>
        /// <returns>string</returns>
        internal static string GetColumnNumberFormat(string col)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return null;
            StringBuilder sb = new StringBuilder();
            // Builds a key such as "NumberFormat.Column.X" for column X, read from the General
            // section of the local configuration rather than the user configuration.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", SettingName.NumberFormat, SettingName.Column, col);
            return config.GetString(GroupName, GeneralSectionName, sb.ToString());
        }

        internal static string GetColumnNumberFormat(string col, InstrumentType instrument)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return null;
            StringBuilder sb = new StringBuilder();
            // Adds the instrument name as a fourth part, giving a key such as
            // "NumberFormat.Column.X.<instrument>". This is a separate key from the one without an
            // instrument, and there is no fallback between the two.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", SettingName.NumberFormat, SettingName.Column, col, instrument.ToString());
            return config.GetString(GroupName, GeneralSectionName, sb.ToString());
        }

        internal static string GetCategoryNumberFormat(string cat, InstrumentType instrument)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return null;
            var sb = new StringBuilder();

            // InstrumentType.Any uses the three-part key with no instrument suffix. Every other
            // instrument uses the four-part key.
            if (instrument == InstrumentType.Any)
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", SettingName.NumberFormat, SettingName.Category, cat);
            else
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", SettingName.NumberFormat, SettingName.Category, cat, instrument.ToString());
            return config.GetString(GroupName, GeneralSectionName, sb.ToString());
        }
        #endregion

        #region General settings

        /// <summary>
        /// Gets the list of recently-opened batch files.
        /// </summary>
        public static string[] GetRecentBatches()
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return new string[0];

            List<string> recentBatchList = new List<string>();
            // Reads the fixed slots RecentBatch0 to RecentBatch8. Missing slots are skipped, so
            // the returned array is compacted and may be shorter than 9. An absent configuration
            // gives an empty array, never null.
            for (int index = 0; index < MaxRecentBatches; ++index)
            {
                StringBuilder sb = new StringBuilder(SettingName.RecentBatch);
                sb.Append(index);
                string s = config.GetString(GroupName, GeneralSectionName, sb.ToString());
                if (s != null)
                    recentBatchList.Add(s);
            }

            return recentBatchList.ToArray();
        }

        /// <summary>
        /// Adds a batch file to the recently-opened list.
        /// </summary>
        /// <param name="batchPath">The path containing the batch file.</param>
        /// <param name="batchFile">The name of the batch file itself.</param>
        public static void AddRecentBatch(string batchPath, string batchFile)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return ;

            // get the recent batch list
            List<string> recentBatchList = new List<string>(GetRecentBatches());

            // Build the path and file descriptor of the batch
            StringBuilder sb = new StringBuilder();
            // The path is made absolute so that the same file reached through different relative
            // paths shares one entry. The match below is an exact, case-sensitive string
            // comparison, so paths that differ only in letter case stay as separate entries.
            sb.Append(Path.GetFullPath(Path.Combine(batchPath, batchFile)));
            if (recentBatchList.Contains(sb.ToString()))
                recentBatchList.Remove(sb.ToString());

            // add it on top
            recentBatchList.Insert(0, sb.ToString());

            // discard any extra items
            while (recentBatchList.Count > MaxRecentBatches)
                recentBatchList.RemoveAt(recentBatchList.Count - 1);

            // re-save the recent batch list
            ClearRecentBatches();

            // Writes the entries to consecutive keys RecentBatch0, RecentBatch1, and so on, so the
            // stored list has no gaps after this call.
            for (int i = 0; i < recentBatchList.Count; ++i)
            {
                sb = new StringBuilder(SettingName.RecentBatch);
                sb.Append(i);
                config.SetString(GroupName, GeneralSectionName, sb.ToString(), recentBatchList[i]);
            }
        }

        /// <summary>
        /// Removes the specified recent batch from the list of recently-opened batch files.
        /// </summary>
        /// <param name="folder">The path containing the batch file to remove.</param>
        /// <param name="file">The batch file to remove.</param>
        public static void RemoveRecentBatch(string folder, string file)
        {
            string[] batchList = GetRecentBatches();
            if (batchList == null)
                return;

            // re-save the recent batch list
            ClearRecentBatches();

            StringBuilder sb = new StringBuilder();
            sb.Append(Path.GetFullPath(Path.Combine(folder, file)));
            // Walks from oldest to newest because AddRecentBatch inserts at the top. Re-adding in
            // reverse therefore restores the original order. For example, removing B from [A, B,
            // C] clears the list, adds C and then A, and ends with [A, C].
            for (int index = batchList.Length - 1; index >= 0; --index)
            {
                string batch = batchList[index];
                // The comparison uses the same absolute-path form that AddRecentBatch stores, so
                // the caller may pass a relative folder.
                if (sb.ToString() == batch)
                    continue;

                // Each re-add splits the stored full path again and rebuilds it. Each call also
                // reads and rewrites the whole list, so this loop does work proportional to the
                // square of the list length, which is at most 9.
                AddRecentBatch(Path.GetDirectoryName(batch), Path.GetFileName(batch));
            }
        }

        /// <summary>
        /// Removes all recent batches from the list of recently-opened batch files.
        /// </summary>
        public static void ClearRecentBatches()
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return;

            // Clears the same fixed slot range that GetRecentBatches reads. If MaxRecentBatches is
            // lowered, keys above the new limit are no longer removed or read.
            for (int i = 0; i < MaxRecentBatches; ++i)
            {
                StringBuilder sb = new StringBuilder(SettingName.RecentBatch);
                sb.Append(i);
                config.RemoveString(GroupName, GeneralSectionName, sb.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the last used batch folder.
        /// </summary>
        public static string LastBatchFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                // Null means no folder has been recorded yet or no user configuration exists.
                return config.GetString(GroupName, GeneralSectionName, SettingName.LastBatchFolder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.LastBatchFolder, value);
            }
        }

        /// <summary>
        /// Gets or sets the last used method file folder.
        /// </summary>
        public static string LastMethodFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                return config.GetString(GroupName, GeneralSectionName, SettingName.LastMethodFolder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.LastMethodFolder, value);
            }
        }

        /// <summary>
        /// Gets or sets the last used data file folder.
        /// </summary>
        public static string LastFileFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                return config.GetString(GroupName, GeneralSectionName, SettingName.LastFileFolder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.LastFileFolder, value);
            }
        }

        /// <summary>
        /// Gets or sets the last used sample list folder.
        /// </summary>
        public static string LastSampleFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                return config.GetString(GroupName, GeneralSectionName, SettingName.LastSampleFolder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.LastSampleFolder, value);
            }
        }

        public static string LastLibraryPath
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                // Same null rules as the other folder properties: null means unset or no
                // configuration.
                return config != null ? config.GetString(GroupName, GeneralSectionName, SettingName.LastLibraryPath) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.LastLibraryPath, value);
            }
        }

        #endregion

        #region Toolbar configuration

        /// <summary>
        /// Gets the current toolbar style (visual and behavior style of toolbars).
        /// </summary>
        public static string ToolbarStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                // Returns null when unset. A caller must choose its own fallback style.
                return config.GetString(GroupName, StylesSectionName, SettingName.ToolbarStyle);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, StylesSectionName, SettingName.ToolbarStyle, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether standard toolbar can be customized (toolbar layout can be changed).
        /// </summary>
        public static bool ToolbarCustomize
        {
            get { return GetUserValue(GroupName, StylesSectionName, SettingName.ToolbarCustomize, false); }
            set { SetUserValue(GroupName, StylesSectionName, SettingName.ToolbarCustomize, value); }
        }

        #endregion

        #region Dock window configuration

        /// <summary>
        /// Gets the current dock window style (visual and behavior style of Auto-Hide Panel).
        /// </summary>
        public static string DockWindowStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                // Read-only here: the style can only be set by editing the configuration directly.
                return config.GetString(GroupName, StylesSectionName, SettingName.DockWindowStyle);
            }
        }

        /// <summary>Gets or sets a value indicating whether the dock window can be floated outside the parent form.</summary>
        public static bool DockAllowFlexDocking
        {
            get { return GetUserValue(GroupName, StylesSectionName, SettingName.DockAllowFlexDocking, false); }
            set { SetUserValue(GroupName, StylesSectionName, SettingName.DockAllowFlexDocking, value); }
        }

        /// <summary>Gets or sets a value indicating whether the dock window should display a Pin button in its title bar.</summary>
        public static bool DockShowPinButton
        {
            get { return GetUserValue(GroupName, StylesSectionName, SettingName.DockShowPinButton, false); }
            set { SetUserValue(GroupName, StylesSectionName, SettingName.DockShowPinButton, value); }
        }

        #endregion

        #region NavigatorPane configuration

        /// <summary>
        /// Gets the current NavigatorPane style (visual and behavior style of Auto-Hide Panel).
        /// </summary>
        public static string NavigatorPaneStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                // Read-only, like DockWindowStyle. It is null when no style is configured.
                return config.GetString(GroupName, StylesSectionName, SettingName.NavigatorPaneStyle);
            }
        }

        /// <summary>
        /// Gets the current NavigatorPane view style (visual and behavior style of Navigator panel).
        /// </summary>
        public static string NavigatorPaneViewStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                return config.GetString(GroupName, StylesSectionName, SettingName.NavigatorPaneViewStyle);
            }
        }

        #endregion

        #region Graphics settings

        /// <summary>
        /// Creates a new Pen with the specified color, dash style, and width.
        /// </summary>
        /// <param name="color">The color of the new Pen.</param>
        /// <param name="dashStyle">The dash style for the new Pen.</param>
        /// <param name="weight">The width of the new Pen.</param>
        /// <returns></returns>
        public static Pen CreatePen(Color color, DashStyle dashStyle, float weight)
        {
            Pen pen = new Pen(color, weight);
            // The dash style is set before the pattern. For the four styles handled below,
            // assigning DashPattern replaces the built-in pattern and turns the pen's DashStyle
            // into Custom. Any other style keeps the GDI+ built-in pattern.
            pen.DashStyle = dashStyle;
            // Flat caps keep each dash exactly the pattern length. Round or triangle caps would
            // lengthen the dashes and close the gaps.
            pen.DashCap = DashCap.Flat;

            switch (dashStyle)
            {
                case DashStyle.Dot:
                    // Pattern entries are multiples of the pen width. At weight 2, this gives
                    // 4-pixel dots separated by 4-pixel gaps.
                    pen.DashPattern = new Single[] { 2.0f, 2.0f };
                    break;
                case DashStyle.Dash:
                    // Dash on 5 and off 3, so a width-1 pen repeats every 8 units.
                    pen.DashPattern = new Single[] { 5.0f, 3.0f };
                    break;
                case DashStyle.DashDot:
                    // Dash, gap, dot, gap. At width 1, one cycle is 5+3+1+3 = 12 units.
                    pen.DashPattern = new Single[] { 5.0f, 3.0f, 1.0f, 3.0f };
                    break;
                case DashStyle.DashDotDot:
                    // One dash followed by two dots. At width 1, one cycle is 5+3+1+3+1+3 = 16
                    // units.
                    pen.DashPattern = new Single[] { 5.0f, 3.0f, 1.0f, 3.0f, 1.0f, 3.0f };
                    break;
            }

            // The caller owns the returned Pen and must dispose of it.
            return pen;
        }
        #endregion

        #region Graphics background/foreground colors

        public static Color GraphicsDefaultBackColor
        {
            // The default follows the current Windows system colour, so it can change with the
            // desktop theme. This holds unless a user value has been stored.
            get { return SystemColors.Window; }
        }

        public static Color GraphicsBackColor
        {
            get 
            { 
                // Returns the system default when no colour is stored or the stored text cannot be
                // converted.
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.BackColor, GraphicsDefaultBackColor); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.BackColor, value); 
            }
        }

        public static Color GraphicsDefaultForeColor
        {
            get { return SystemColors.WindowText; }
        }

        public static Color GraphicsForeColor
        {
            get 
            { 
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.ForeColor, GraphicsDefaultForeColor); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.ForeColor, value); 
            }
        }

        public static Color GraphicsDefaultPlotColor
        {
            get { return SystemColors.WindowText; }
        }

        public static Color GraphicsPlotColor
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.PlotColor, GraphicsDefaultPlotColor);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, SettingName.PlotColor, value);
            }
        }

        public static bool GraphicsDefaultShowTimeSegmentBorder
        {
            get { return true; }
        }

        public static Color GraphicsDefaultTimeSegmentBorderColor
        {
            get { return Color.Gray; }
        }
        #endregion

        #region File Export dialog configuration

        public static int ExportFileFilterIndex
        {
            // The filter index defaults to 1. FileDialog filter indexes start at 1, so this
            // selects the first filter.
            get { return GetUserValue(GroupName, GeneralSectionName, SettingName.ExportFileFilterIndex, 1); }
            set { SetUserValue(GroupName, GeneralSectionName, SettingName.ExportFileFilterIndex, value); }
        }

        public static bool ExportFileOpenFile
        {
            get { return GetUserValue(GroupName, GeneralSectionName, SettingName.ExportFileOpenFile, true); }
            set { SetUserValue(GroupName, GeneralSectionName, SettingName.ExportFileOpenFile, value); }
        }

        #endregion

        #region Gridlines settings

        public static bool GraphicsDefaultGridlinesVisible
        {
            get { return true; }
        }

        public static bool GraphicsGridlinesVisible
        {
            get { return GetUserValue(GroupName, GraphicsSectionName, SettingName.GridlinesVisible, GraphicsDefaultGridlinesVisible); }
            set { SetUserValue(GroupName, GraphicsSectionName, SettingName.GridlinesVisible, value); }
        }

        public static Color GraphicsDefaultGridlinesColor
        {
            get { return Color.LightGray;}
        }

        public static Color GraphicsGridlinesColor
        {
            get { return GetUserValue(GroupName, GraphicsSectionName, SettingName.GridlinesColor, GraphicsDefaultGridlinesColor); }
            set { SetUserValue(GroupName, GraphicsSectionName, SettingName.GridlinesColor, value); }
        }

        #endregion

        #region Data window specific settings

        /// <summary>
        /// Gets or sets the width of the chromatogram pane borders.
        /// </summary>
        public static int GraphicsPaneBorderWidth
        {
            get 
            { 
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.PaneBorderWidth, 1); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.PaneBorderWidth, value); 
            }
        }

        /// <summary>
        /// Gets or sets the color of the chromatogram pane borders.
        /// </summary>
        public static Color GraphicsPaneBorderColor
        {
            get 
            { 
                // Uses the system text colour when no pane border colour has been saved.
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.PaneBorderColor, SystemColors.WindowText); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.PaneBorderColor, value); 
            }
        }

        /// <summary>
        /// Gets or sets the color of the selected chromatogram pane borders.
        /// </summary>
        public static Color GraphicsSelectedPaneBorderColor
        {
            get 
            { 
                // Uses the system highlight colour so that the selected pane matches the selection
                // colour elsewhere in Windows.
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.SelectedPaneBorderColor, SystemColors.Highlight); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.SelectedPaneBorderColor, value); 
            }
        }

        /// <summary>
        /// Gets or sets the size (radius) for displaying the precursor symbol over the responses on the Chromatogram plots.
        /// </summary>
        public static int GraphicsPrecursorSize
        {
            get 
            { 
                // Defaults to 4, stored as a whole number.
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.PrecursorSize, 4); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.PrecursorSize, value); 
            }
        }

        /// <summary>
        /// Gets or sets the color of the precursor symbol.
        /// </summary>
        public static Color GraphicsPrecursorLineColor
        {
            get 
            { 
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.PrecursorLineColor, Color.Blue); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.PrecursorLineColor, value); 
            }
        }

        /// <summary>
        /// Gets or sets the color of the precursor symbol.
        /// </summary>
        public static Color GraphicsPrecursorFillColor
        {
            get 
            { 
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.PrecursorFillColor, Color.Blue); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.PrecursorFillColor, value); 
            }
        }

        #endregion

        #region Export graphics settings

        /// <summary>
        /// Gets or sets the default folder used for exporting graphics.
        /// </summary>
        public static string ExportGraphicsLastFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                // Null is returned when nothing has been stored or no user configuration exists.
                // Callers must supply their own starting folder in that case.
                return config.GetString(GroupName, GraphicsSectionName, SettingName.ExportGraphicsLastFolder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GraphicsSectionName, SettingName.ExportGraphicsLastFolder, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all panes should be exported when exporting graphics.
        /// </summary>
        public static bool ExportGraphicsAllPanes
        {
            get 
            { 
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsAllPanes, true); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsAllPanes, value); 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scale and page width and height settings should be ignored upon export.
        /// </summary>
        public static bool ExportGraphicsFitToPage
        {
            get 
            { 
                return GetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsFitToPage, false); 
            }
            set 
            { 
                SetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsFitToPage, value); 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the scaling of the graphics during export.
        /// </summary>
        public static float ExportGraphicsScale
        {
            get 
            { 
                // Stored as a double and narrowed to float on read.
                double scale = GetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsScale, 1.0); 
                return (float)scale;
            }
            set
            {
                // The float is widened to double before it is formatted. A value such as 0.1f can
                // therefore be stored as 0.100000001490116 rather than 0.1. It still reads back as
                // the same float.
                SetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsScale, value);
            }
        }

        /// <summary>
        /// Gets or sets the page width for graphics export.  Units are determined by the Size Units setting.
        /// </summary>
        public static float ExportGraphicsPageWidth
        {
            get 
            { 
                // Defaults to 4 by 3 when no values are stored. The unit depends on
                // ExportGraphicsSizeUnits, which has no default here and reads null when unset.
                double width = GetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsPageWidth, 4.0); 
                return (float)width;
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsPageWidth, value);
            }
        }

        /// <summary>
        /// Gets or sets the page height for graphics export.  Units are determined by the Size Units setting.
        /// </summary>
        public static float ExportGraphicsPageHeight
        {
            get 
            { 
                double height = GetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsPageHeight, 3.0); 
                return (float)height;
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, SettingName.ExportGraphicsPageHeight, value);
            }
        }

        /// <summary>
        /// Gets or sets the image format for graphics export.
        /// </summary>
        public static ImageFormat ExportGraphicsImageFormat
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return ImageFormat.Emf;

                string imageFormatStr = config.GetString(GroupName, GraphicsSectionName, SettingName.ExportGraphicsImageFormat);
                if (imageFormatStr == null)
                    return ImageFormat.Emf;

                ImageFormatConverter converter = new ImageFormatConverter();
                try
                {
                    // The ImageFormatConverter reads the same invariant text that the setter
                    // writes.
                    return (ImageFormat)converter.ConvertFromString(null, CultureInfo.InvariantCulture, imageFormatStr);
                }
                catch (NotSupportedException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                }

                // Emf is returned for a missing configuration, a missing key, and a rejected value
                // alike.
                return ImageFormat.Emf;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                {
                    ImageFormatConverter converter = new ImageFormatConverter();
                    config.SetString(GroupName, GraphicsSectionName, SettingName.ExportGraphicsImageFormat, 
                        converter.ConvertToString(null, CultureInfo.InvariantCulture, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the units for Page Width and Height during graphics export.
        /// </summary>
        public static string ExportGraphicsSizeUnits
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                return config.GetString(GroupName, GraphicsSectionName, SettingName.ExportGraphicsSizeUnits);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GraphicsSectionName, SettingName.ExportGraphicsSizeUnits, value);
            }
        }

        #endregion

        #region Print preferences

        /// <summary>
        /// Gets or sets the printer page margins used for printing.
        /// </summary>
        public static float[] PrintMargins
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string s = (config != null) ? config.GetString(GroupName, GeneralSectionName, SettingName.PrintMargins) : null;

                // The stored order is left, right, top, bottom, as written by the setter.
                string[] sa = s?.Split(',');
                // Anything other than exactly four parts, or any part that fails to parse,
                // discards the whole value and gives the default margins. A partial value is never
                // used.
                if (sa != null && 4 == sa.Length)
                {
                    float left, right, top, bottom;
                    // Invariant parsing is required because a comma already separates the four
                    // values. A comma decimal separator would split one margin into two parts.
                    if (float.TryParse(sa[0], NumberStyles.Float, CultureInfo.InvariantCulture, out left) 
                        && float.TryParse(sa[1], NumberStyles.Float, CultureInfo.InvariantCulture, out right) 
                        && float.TryParse(sa[2], NumberStyles.Float, CultureInfo.InvariantCulture, out top) 
                        && float.TryParse(sa[3], NumberStyles.Float, CultureInfo.InvariantCulture, out bottom))
                    {
                        // A new array is returned on every read, so changing its elements does not
                        // change the stored margins. The setter must be called to save them.
                        return new float[] { left, right, top, bottom };
                    }
                }
                
                // Default margins are 0.5 for each edge.
                return new float[] { 0.5f, 0.5f, 0.5f, 0.5f };

            }
            set
            {
                // A null or wrong-length array is ignored without a trace, and the previous value
                // stays in place.
                if (value == null)
                    return;

                if (4 != value.Length)
                    return;

                // Example: margins 0.5, 0.75, 1, 1 are stored as "0.5,0.75,1,1".
                string s = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", value[0], value[1], value[2], value[3]);

                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.PrintMargins, s);
            }
        }
        #endregion

        #region Application settings

        /// <summary>
        /// Gets or sets the last window position and size.
        /// </summary>
        public static Rectangle WindowPosition
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string position = (config != null) ? config.GetString(GroupName, GeneralSectionName, SettingName.WindowPosition) : null;
                try
                {
                    if (position != null)
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(typeof(Rectangle));
                        // RectangleConverter reads the invariant text written by the setter.
                        return (Rectangle)converter.ConvertFrom(null, CultureInfo.InvariantCulture, position);
                    }
                }
                catch (NotSupportedException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }

                // Rectangle.Empty, with zero size, is returned when no position is stored or it
                // cannot be read. Callers can use this to detect that no saved position exists.
                return Rectangle.Empty;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(Rectangle));
                    config.SetString(GroupName, GeneralSectionName, SettingName.WindowPosition, converter.ConvertToString(null, CultureInfo.InvariantCulture, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the last window window state (maximized or normal)
        /// </summary>
        public static FormWindowState WindowState
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string sWinState = (config != null) ? config.GetString(GroupName, GeneralSectionName, SettingName.WindowState) : null;
                if (sWinState != null)
                {
                    try
                    {
                        // Unlike GetUserEnumValue, this parse is case-sensitive, so "maximized" is
                        // rejected, logged, and replaced by the Maximized default.
                        return (FormWindowState)Enum.Parse(typeof(FormWindowState), sWinState);
                    }
                    catch (ArgumentException ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        throw;
                    }
                }

                // Maximized is returned both when the key is missing and when its text cannot be
                // parsed.
                return FormWindowState.Maximized;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.WindowState, value.ToString());
            }
        }

        #endregion
        
        #region Settings for Quant application
       
        public static string QualAppPath
        {
           get
           {
               // Read from and written to the local configuration, not the user configuration.
               AppConfiguration config = AppConfiguration.GetLocalConfiguration();
               string qualAppPath = (config != null) ? config.GetString(GroupName, GeneralSectionName, SettingName.QualAppPath) : null;
               // When no path is configured, a relative path is used. It is resolved against the
               // process's current directory, not the application folder.
               if (qualAppPath == null)
                   qualAppPath = "./ObroNex.exe";
               return qualAppPath;
           }
           set
           {
               AppConfiguration config = AppConfiguration.GetLocalConfiguration();
               if (config != null)
                   config.SetString(GroupName, GeneralSectionName, SettingName.QualAppPath, value);
           }
        }
        #endregion
        
        #region Report Templates
        /// <summary>
        /// Gets or sets the last used Report Template folder.
        /// </summary>
        public static string LastReportTemplateFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                return config.GetString(GroupName, GeneralSectionName, SettingName.LastReportTemplateFolder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.LastReportTemplateFolder, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the last used Report Graphics Settings folder.
        /// </summary>
        public static string LastReportGraphicsSettingsFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;

                return config.GetString(GroupName, GeneralSectionName, SettingName.LastReportGraphicsSettingsFolder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.LastReportGraphicsSettingsFolder, value);
            }
        }
        #endregion

        /// <summary>
        /// Copies all 'AppSettings' elements from the user configuration to the specified Configuration object.
        /// </summary>
        /// <param name="groupName">Name of the group containing the section of settings.</param>
        /// <param name="sectionName">Name of the section containing the desired settings.</param>
        /// <param name="config">The object to copy the configuration settings to.</param>
        public static void CopyTo(string groupName, string sectionName, System.Configuration.Configuration config)
        {
            if (config == null)
                throw new ArgumentNullException("config");

            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
            if (appConfig == null)
                return;

            // Only an AppSettingsSection can be copied. A section of any other type, or a missing
            // one, makes this a no-op.
            AppSettingsSection fromSection = appConfig.GetSection(groupName, sectionName) as AppSettingsSection;
            if (fromSection == null)
                return;

            ConfigurationSectionGroup group = config.GetSectionGroup(groupName);
            if (group == null)
            {
                // The group and section are created on demand, so the target file can start empty.
                group = new ConfigurationSectionGroup();
                config.SectionGroups.Add(groupName, group);
            }

            AppSettingsSection toSection = group.Sections.Get(sectionName) as AppSettingsSection;
            if (toSection == null)
            {
                toSection = new AppSettingsSection();
                // Allows the new section to be defined in user-level configuration files as well
                // as machine and application files.
                toSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                group.Sections.Add(sectionName, toSection);
            }

            // Keys only present in the target are left untouched. The copy adds and overwrites but
            // never deletes.
            foreach (KeyValueConfigurationElement kvce in fromSection.Settings)
            {
                // The existing key is removed first so that the target ends up holding exactly the
                // source value. Adding to a KeyValueConfigurationCollection under a key that
                // already exists merges the values instead of replacing them.
                if (toSection.Settings[kvce.Key] != null)
                    toSection.Settings.Remove(kvce.Key);

                toSection.Settings.Add(kvce.Key, kvce.Value);
            }
        }

        /// <summary>
        /// Copies all 'AppSettings' elements from the specified Configuration object to the user configuration.
        /// </summary>
        /// <param name="groupName">Name of the group containing the section of settings.</param>
        /// <param name="sectionName">Name of the section containing the desired settings.</param>
        /// <param name="config">The object to copy the configuration settings from.</param>
        public static void CopyFrom(string groupName, string sectionName, System.Configuration.Configuration config)
        {
            if (config == null)
                throw new ArgumentNullException("config");

            // A missing group or section in the source makes this a no-op, not an error.
            ConfigurationSectionGroup group = config.GetSectionGroup(groupName);
            if (group == null)
                return;

            AppSettingsSection fromSection = group.Sections.Get(sectionName) as AppSettingsSection;
            if (fromSection == null)
                return;

            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();
            if (appConfig == null)
                return;

            // Every key in the source section is written to the user configuration. Existing user
            // keys that are absent from the source are kept.
            foreach (KeyValueConfigurationElement kvce in fromSection.Settings)
                appConfig.SetString(groupName, sectionName, kvce.Key, kvce.Value);
        }

        /// <summary>
        /// Gets whether the toolbar should be visible or hidden.
        /// </summary>
        public static bool GetToolbarVisible(string paneId, string toolbarId, bool defaultValue)
        {
            // The key combines the pane and the toolbar ids, for example "Toolbar.Visible.P.T".
            // Each pane and toolbar pair therefore keeps its own flag.
            return GetUserValue(GroupName, GeneralSectionName, SettingName.ToolbarVisible + "." + paneId + "." + toolbarId, defaultValue);
        }

        /// <summary>
        /// Sets the toolbar visible or not
        /// </summary>
        /// <param name="paneId"></param>
        /// <param name="toolbarId"></param>
        /// <param name="value"></param>
        public static void SetToolbarVisible(string paneId, string toolbarId, bool value)
        {
            SetUserValue(GroupName, GeneralSectionName, SettingName.ToolbarVisible + "." + paneId + "." + toolbarId, value);
        }

        /// <summary>
        /// Gets or sets the last compound sort function.
        /// </summary>
        public static string CompoundSortType
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                // Returns the raw stored text. No validation against the available sort functions
                // happens here.
                return config.GetString(GroupName, GeneralSectionName, SettingName.CompoundSortType );
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, SettingName.CompoundSortType , value);
            }
        }

        /// <summary>
        /// Name of settings.
        /// </summary>
        internal sealed class SettingName
        {
            /// <summary>
            /// These strings are the stored key names. Renaming a value orphans settings already
            /// saved under the old name.
            /// </summary>
            internal const string NumberFormat = "NumberFormat";
            internal const string Category = "Category";
            internal const string Column = "Column";
            /// <summary>
            /// A slot index 0 to 8 is appended to form the key of each recent batch.
            /// </summary>
            internal const string RecentBatch = "RecentBatch";
            internal const string WindowPosition = "WindowPosition";
            internal const string WindowState = "WindowState";
            internal const string LastBatchFolder = "LastBatchFolder";
            internal const string LastFileFolder = "LastFileFolder";
            internal const string LastSampleFolder = "LastSampleFolder";
            internal const string LastMethodFolder = "LastMethodFolder";
            internal const string LastReportGraphicsSettingsFolder = "LastReportGraphicsSettingsFolder";
            internal const string LastReportTemplateFolder = "LastReportTemplateFolder";
            internal const string LastLibraryPath = "LastLibraryPath";
            /// <summary>
            /// Dotted names group related keys. Toolbar.Visible is also the prefix for the per-pane
            /// keys built in GetToolbarVisible.
            /// </summary>
            internal const string ToolbarStyle = "Toolbar.Style";
            internal const string ToolbarCustomize = "Toolbar.Customize";
            internal const string ToolbarVisible = "Toolbar.Visible";
            internal const string DockWindowStyle = "Dock.WindowStyle";
            internal const string DockAllowFlexDocking = "Dock.AllowFlexDocking";
            internal const string DockShowPinButton = "Dock.ShowPinButton";
            internal const string NavigatorPaneStyle = "NavigatorPane.Style";
            internal const string NavigatorPaneViewStyle = "NavigatorPane.ViewStyle";
            internal const string BackColor = "BackColor";
            internal const string ForeColor = "ForeColor";
            internal const string GridlinesVisible = "GridlinesVisible";
            internal const string GridlinesColor = "GridlinesColor";
            internal const string PaneBorderWidth = "PaneBorderWidth";
            internal const string PaneBorderColor = "PaneBorderColor";
            internal const string SelectedPaneBorderColor = "SelectedPaneBorderColor";
            internal const string PrecursorSize = "PrecursorSize";
            internal const string PrecursorLineColor = "PrecursorLineColor";
            internal const string PrecursorFillColor = "PrecursorFillColor";
            internal const string PlotColor = "PlotColor";
            internal const string ExportGraphicsLastFolder = "ExportGraphicsLastFolder";
            internal const string ExportGraphicsAllPanes = "ExportGraphicsAllPanes";
            internal const string ExportGraphicsFitToPage = "ExportGraphicsFitToPage";
            internal const string ExportGraphicsScale = "ExportGraphicsScale";
            internal const string ExportGraphicsPageWidth = "ExportGraphicsPageWidth";
            internal const string ExportGraphicsPageHeight = "ExpxortGraphicsPageHeight";
            internal const string ExportGraphicsImageFormat = "ExportGraphicsImageFormat";
            internal const string ExportGraphicsSizeUnits = "ExportGraphicsSizeUnits";
            internal const string ExportFileFilterIndex = "ExportFileFilterIndex";
            internal const string ExportFileOpenFile = "ExportFileOpenFile";
            internal const string PrintMargins = "PrintMargins";
            internal const string CompoundSortType = "CompoundSortType";
            internal const string QualAppPath = "QualAppPath";

            /// <summary>
            /// Private constructor prevents instantiation from outside of this class.
            /// </summary>
            private SettingName()
            {
            }
        }
    }
}
