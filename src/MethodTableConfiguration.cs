/*
 * Static accessors for the method table pane's settings, all stored under the UI group and the
 * MethodTablePane section. Simple per-user flags and numbers go straight to UIConfiguration with a
 * built-in fallback, and grid captions, tooltips and plain visible-column lists go through
 * GridConfiguration. Task-specific tables settle their visible columns, marked columns and
 * visibility in layers. A per-user value is read first, for visible columns only. Next comes a
 * local value, keyed with the instrument and then without it. Last is a column layout XML embedded
 * as a resource, where the instrument's own element is tried before the generic one. The parsed
 * XML is held only weakly and is parsed again after it is collected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Agilent.MassSpectrometry.DataAnalysis.Common.Config;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
#pragma warning disable 1591
    public sealed class MethodTableConfiguration
    {
        /// <summary>
        /// Setting keys used within SectionName; the private constructor leaves the class as a
        /// holder for constants only.
        /// </summary>
        private sealed class SettingName
        {
            internal const string GroupByTimeSegment = "GroupByTimeSegment";
            internal const string AssistantWidthRatio = "AssistantWidthRatio";
            internal const string ShowAssistantPane = "ShowAssistantPane";
            internal const string ConcentrationUnits = "ConcentrationUnits";
            internal const string VisibleColumns = "VisibleColumns";
            internal const string VisibleIntegrators = "VisibleIntegrators";
            internal const string GenieIntegratorDefaultThreshold = "GenieIntegratorDefaultThreshold";
            internal const string GenieIntegratorDefaultPeakWidth = "GenieIntegratorDefaultPeakWidth";
            internal const string GenieIntegratorDefaultAreaReject = "GenieIntegratorDefaultAreaReject";
            internal const string GenieIntegratorDefaultShoulderDetection = "GenieIntegratorDefaultShoulderDetection";
            internal const string GenieIntegratorDefaultUseDataScaleFactor = "GenieIntegratorDefaultUseDataScaleFactor";

            private SettingName()
            {
            }
        }
        /// <summary>
        /// First part of every lookup key in this class; each read and write pairs it with
        /// SectionName.
        /// </summary>
        private const string GroupName = "UI";
#pragma warning restore 1591
        /// <summary>
        ///  Defines the section of the app.config file 
        ///  in which the settings for this class are stored.
        /// </summary>
        public const string SectionName = "MethodTablePane";

        /// <summary>
        /// Private constructor to force all access through static interface.
        /// </summary>
        private MethodTableConfiguration()
        {
        }

        /// <summary>
        /// For convenience of client applications, MethodTableConfiguration 
        /// section methods are provided here.
        /// </summary>
        /// <param name="relationName">the relation name.</param>
        /// <param name="defaultValues">default column names</param>
        /// <returns>Returns the column names visible in the grid.</returns>
        public static string[] GetVisibleColumns(string relationName, string[] defaultValues)
        {
            // Passes this pane's section name, so column lists saved for other panes under
            // GridConfiguration do not mix with this one.
            return GridConfiguration.GetVisibleColumns(SectionName, relationName, defaultValues);
        }

        /// <summary>
        ///  Gets or sets the GroupByTimeSegment property.
        /// </summary>
        public static bool GroupByTimeSegment
        {
            get
            {
                // Falls back to false when the user has never stored a value.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GroupByTimeSegment, false);
            }

            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.GroupByTimeSegment, value);
            }
        }

        /// <summary>
        ///  Gets or sets the AssistantWidthRatio property.
        /// </summary>
        public static double AssistantWidthRatio
        {
            get
            {
                // The fallback 0.75 applies until a value is stored; nothing here checks the
                // range, so any double given to the setter is written back.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AssistantWidthRatio, 0.75);
            }

            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AssistantWidthRatio, value);
            }
        }

        /// <summary>
        ///  Gets or sets the ShowAssistantPane property.
        /// </summary>
        public static bool ShowAssistantPane
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowAssistantPane, false);
            }

            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowAssistantPane, value);
            }
        }

        /// <summary>
        ///  Gets the default value for the Integrate.UseDataScaleFactor parameter
        ///  in the Genie integrator.
        /// </summary>
        public static bool GenieIntegratorDefaultUseDataScaleFactor
        {
            get
            {
                // Read-only: the integrator defaults in this and the next four properties can only
                // come from values already in user configuration, otherwise the fixed fallback in
                // each getter is returned.
                return UIConfiguration.GetUserValue(GroupName, SectionName,
                    SettingName.GenieIntegratorDefaultUseDataScaleFactor, false);
            }
        }

        /// <summary>
        ///  Gets the default value for the Integrate.Threshold parameter
        ///  in the Genie integrator.
        /// </summary>
        public static double GenieIntegratorDefaultThreshold
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName,
                    SettingName.GenieIntegratorDefaultThreshold, 18.0);
            }
        }

        /// <summary>
        ///  Gets the default value for the Integrate.PeakWidth parameter
        ///  in the Genie integrator.
        /// </summary>
        public static double GenieIntegratorDefaultPeakWidth
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName,
                    SettingName.GenieIntegratorDefaultPeakWidth, 0.020);
            }
        }

        /// <summary>
        ///  Gets the default value for the Integrate.AreaReject parameter
        ///  in the Genie integrator.
        /// </summary>
        public static double GenieIntegratorDefaultAreaReject
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName,
                    SettingName.GenieIntegratorDefaultAreaReject, 1.0);
            }
        }

        /// <summary>
        ///  Gets the default value for the Integrate.ShoulderDetection parameter
        ///  in the Genie integrator.
        /// </summary>
        public static bool GenieIntegratorDefaultShoulderDetection
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName,
                    SettingName.GenieIntegratorDefaultShoulderDetection, false);
            }
        }

        /// <summary>
        /// Gets an array of strings that represent the user-configured 
        /// concentration units.
        /// </summary>
        /// <returns>Returns the array of units.</returns>
        public static string[] GetConcentrationUnits()
        {
            // The user configuration may be unavailable, in which case the stored list is skipped
            // and the list from the resources is used.
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            string unitsString = config == null ? null : config.GetString(GroupName, SectionName, SettingName.ConcentrationUnits);
            if (unitsString == null) unitsString = Properties.Resources.ConcentrationUnits;
            // Items are split on commas without trimming, so a stored value of "a, b" yields a
            // second unit " b" with a leading space.
            return unitsString.Split(',');
        }

        /// <summary>
        /// Gets the column caption text.
        /// </summary>
        /// <param name="relationName">Relation name that contains the column.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="instrumentType">Instrument type.</param>
        /// <returns>Returns a caption text as a string.</returns>
        public static string GetColumnCaption(string relationName, string columnName, InstrumentType instrumentType)
        {
            // Caption text is looked up per instrument type as well as per column, so the same
            // column may be captioned differently for different instruments.
            return GridConfiguration.GetColumnCaption(SectionName, relationName, columnName, instrumentType);
        }

        /// <summary>
        /// Gets the column tooltip text.
        /// </summary>
        /// <param name="relationName">Relation name that contains the column.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="instrument">Instrument type.</param>
        /// <returns>Returns a tooltip text as a string.</returns>
        public static string GetColumnTooltipText(string relationName, string columnName, InstrumentType instrument)
        {
            return GridConfiguration.GetColumnTooltipText(SectionName, relationName, columnName, instrument);
        }
        #region Task Specific Configuration

        //----------------------------------------------------------
        //--  Method Task Headings -------------------------------
        //----------------------------------------------------------
        private static WeakReference m_documentRef;

        /// <summary>
        /// Method task column configuration doc.
        /// </summary>
        private static XmlDocument MethodTaskColumnDocument
        {
            get
            {
                // Target is copied into a strong local before it is tested, so the document cannot
                // be collected between the null check and its use; the weak reference lets the
                // garbage collector reclaim the layout between calls.
                XmlDocument xmlDocument = (null != m_documentRef && m_documentRef.IsAlive
                                       ? m_documentRef.Target as XmlDocument
                                       : null);
                if (xmlDocument == null)
                {
                    // When nothing was cached or the document was collected, the resource bytes
                    // are parsed again and a new weak reference replaces the old one; with no
                    // lock, callers arriving together may each parse their own copy.
                    xmlDocument = new XmlDocument();
                    using (MemoryStream stream = new MemoryStream(Properties.Resources.MethodTaskColumns))
                    {
                        xmlDocument.Load(stream);
                    }
                    m_documentRef = new WeakReference(xmlDocument);
                }
                return xmlDocument;
            }
        }

        private static XPathNavigator GetTableElement(string taskName, string tableName, InstrumentType instrument)
        {
            XmlDocument xmlDocument = MethodTaskColumnDocument;
            XPathNavigator navigator = xmlDocument.CreateNavigator();

            string xpath;
            XPathNavigator table = null;
            // For Undefined only the generic element is searched.
            if (InstrumentType.Undefined != instrument)
            {
                xpath = String.Format(CultureInfo.InvariantCulture,
                                      "/MethodTaskColumns/Task[@name='{0}']/{1}[@instrument='{2}']",
                                      taskName, tableName, instrument.ToString());
                table = navigator.SelectSingleNode(xpath);
                if (table != null)
                {
                    return table;
                }
            }
            // Elements marked for some other instrument are excluded by not(@instrument), so they
            // never appear in the layout for a different instrument.
            xpath = String.Format(CultureInfo.InvariantCulture,
                                  "/MethodTaskColumns/Task[@name='{0}']/{1}[not(@instrument)]",
                                  taskName, tableName);
            table = navigator.SelectSingleNode(xpath);

            return table;
        }

        /// <summary>
        /// Set list of column names that are displayed in task-specific table.
        /// </summary>
        public static void SetVisibleColumns(string tableName, MethodEditTaskMode task, OutlierColumns? outlier, InstrumentType instrument, string[] columns)
        {
            // Column names must not contain commas, because GetVisibleColumns splits the stored
            // text on commas; for example {"A","B"} is stored as A,B.
            StringBuilder cols = new StringBuilder();
            if (null != columns)
            {
                for (int i = 0; i < columns.Length; i++)
                {
                    if (0 < i)
                    {
                        cols.Append(",");
                    }
                    cols.Append(columns[i]);
                }
            }

            // The key is the table name, task, optional outlier, instrument and VisibleColumns
            // joined by dots, built the same way as in GetVisibleColumns, so both must change
            // together or saved choices are never found again.
            StringBuilder name = new StringBuilder(tableName);
            name.Append(".");
            name.Append(task.ToString());
            if (outlier.HasValue)
            {
                name.Append(".");
                name.Append(outlier.Value.ToString());
            }
            name.Append(".");
            name.Append(instrument.ToString());
            name.Append(".");
            name.Append(SettingName.VisibleColumns);

            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();

            if (null != appConfig)
            {
                // A null array is written as null rather than text, and an empty array as an empty
                // string; when there is no user configuration nothing is saved.
                appConfig.SetString(GroupName, SectionName, name.ToString(), columns == null ? null : cols.ToString());
            }
        }

        /// <summary>
        /// Get list of column names that are displayed in task-specific table.
        /// </summary>
        public static string[] GetVisibleColumns(string tableName, MethodEditTaskMode task, OutlierColumns? outlier, InstrumentType instrument)
        {
            AppConfiguration appConfig = AppConfiguration.GetUserConfiguration();

            if (null != appConfig)
            {
                StringBuilder name = new StringBuilder(tableName);
                name.Append(".");
                name.Append(task.ToString());
                if (outlier.HasValue)
                {
                    name.Append(".");
                    name.Append(outlier.Value.ToString());
                }
                name.Append(".");
                name.Append(instrument.ToString());
                name.Append(".");
                name.Append(SettingName.VisibleColumns);

                string colsString = appConfig.GetString(GroupName, SectionName, name.ToString());
                if (colsString != null)
                {
                    // An empty stored string splits into one empty name, not an empty array.
                    return colsString.Split(',');
                }
            }
            // Used when there is no user configuration or no saved value. The outlier is not
            // passed on, so every outlier variant of a table shares the same defaults.
            return GetDefaultVisibleColumns(tableName, task, instrument);
        }
        /// <summary>
        /// Get list of column names that are displayed by default in task-specific table.
        /// </summary>
        /// <param name="tableName">the table name.</param>
        /// <param name="task">the method edit task.</param>
        /// <param name="instrument">the instrument type.</param>
        /// <returns>Returns the default visible column names.</returns>
        public static string[] GetDefaultVisibleColumns(string tableName, MethodEditTaskMode task, InstrumentType instrument)
        {
            // A local value, tried with the instrument in its key and then without it, replaces
            // the XML layout entirely rather than being merged with it.
            string colsString = GetLocalConfigValue(tableName + "." + task.ToString(), instrument,
                SettingName.VisibleColumns);
            if (colsString != null)
            {
                return colsString.Split(',');
            }

            // Basic supplies the columns shared by every task. The task's own table appends its
            // columns after them, and then its hide entries remove columns. Example: Basic lists
            // A,B and the task lists C and hides B, giving A,C.
            XPathNavigator basicTable = GetTableElement("Basic", tableName, instrument);
            XPathNavigator taskTable = GetTableElement(task.ToString(), tableName, instrument);

            List<string> columns = new List<string>();
            if (null != basicTable)
            {
                XPathNodeIterator it = basicTable.Select("column");
                while (it.MoveNext())
                {
                    columns.Add(it.Current.GetAttribute("name", String.Empty));
                }
            }
            if (null != taskTable)
            {
                XPathNodeIterator it = taskTable.Select("column");
                while (it.MoveNext())
                {
                    columns.Add(it.Current.GetAttribute("name", String.Empty));
                }
            }
            if (null != taskTable)
            {
                XPathNodeIterator it = taskTable.Select("hide");
                while (it.MoveNext())
                {
                    string colName = it.Current.GetAttribute("name", String.Empty);
                    // Only the first occurrence is removed, so a name listed in both the Basic and
                    // task tables survives a single hide entry; a hide for a name not in the list
                    // is ignored.
                    int index = columns.IndexOf(colName);
                    if (0 <= index)
                    {
                        columns.RemoveAt(index);
                    }
                }
            }
            return columns.ToArray();
        }

        /// <summary>
        /// Get list of column names that are marked in task-specific table.
        /// </summary>
        public static string[] GetMarkedColumns(string tableName, MethodEditTaskMode task, InstrumentType instrument)
        {
            // Same layering as GetDefaultVisibleColumns, with the local key ending in
            // MarkedColumns, but there is no per-user value and no hide handling.
            string colsString = GetLocalConfigValue(tableName + "." + task.ToString(), instrument, "MarkedColumns");
            if (colsString != null)
            {
                return colsString.Split(',');
            }

            XPathNavigator basicTable = GetTableElement("Basic", tableName, instrument);
            XPathNavigator taskTable = GetTableElement(task.ToString(), tableName, instrument);

            List<string> columns = new List<string>();
            if (null != basicTable)
            {
                XPathNodeIterator it = basicTable.Select("column");
                while (it.MoveNext())
                {
                    // Only a marked attribute reading true in any letter case counts; a missing
                    // attribute comes back as an empty string and is skipped. A column hidden from
                    // the default layout can still be reported as marked.
                    if (0 == String.Compare("true", it.Current.GetAttribute("marked", String.Empty),
                        StringComparison.OrdinalIgnoreCase))
                    {
                        columns.Add(it.Current.GetAttribute("name", String.Empty));
                    }
                }
            }
            if (null != taskTable)
            {
                XPathNodeIterator it = taskTable.Select("column");
                while (it.MoveNext())
                {
                    if (0 == String.Compare("true", it.Current.GetAttribute("marked", String.Empty),
                        StringComparison.OrdinalIgnoreCase))
                    {
                        columns.Add(it.Current.GetAttribute("name", String.Empty));
                    }
                }
            }
            return columns.ToArray();
        }

        /// <summary>
        /// Determine if a table is visible
        /// </summary>
        /// <param name="tableName">the table name.</param>
        /// <param name="task">the method edit task.</param>
        /// <param name="instrument">the instrument type.</param>
        /// <returns>Returns true if the table is visible.</returns>
        public static bool GetTableVisible(string tableName, MethodEditTaskMode task, InstrumentType instrument)
        {
            // The local value must be exactly lowercase true to mean visible; any other non-null
            // text, True included, means hidden. The XML attribute below is instead compared
            // without regard to case.
            string visible = GetLocalConfigValue(tableName + "." + task.ToString(), instrument, "Visible");
            if (null != visible)
            {
                return "true" == visible;
            }

            // Only the task's own table element is consulted, not Basic; with no such element the
            // table counts as hidden.
            XPathNavigator table = GetTableElement(task.ToString(), tableName, instrument);
            return null != table && 0 == String.Compare("true", table.GetAttribute("visible", String.Empty),
                    StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Looks up prefix.instrument.suffix first and then prefix.suffix, so an
        /// instrument-specific entry overrides a generic one. For example, prefix T.Task with
        /// Undefined and suffix Visible tries T.Task.Undefined.Visible and then T.Task.Visible.
        /// Null means neither is set.
        /// </summary>
        private static string GetLocalConfigValue(string prefix, InstrumentType instrument, string suffix)
        {
            string settingName = String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}",
                                               prefix, instrument.ToString(), suffix);
            string result = UIConfiguration.GetLocalValue(GroupName, SectionName, settingName);
            if (result == null)
            {
                settingName = String.Format(CultureInfo.InvariantCulture, "{0}.{1}",
                                            prefix, suffix);
                result = UIConfiguration.GetLocalValue(GroupName, SectionName, settingName);
            }
            return result;
        }

        #endregion
        /// <summary>
        /// Returns a list of available integrator types.
        /// </summary>
        public static IntegratorType[] GetVisibleIntegrators()
        {
            // A missing or empty local value means no restriction, and every IntegratorType value
            // is returned.
            string setting = UIConfiguration.GetLocalValue(GroupName, SectionName, SettingName.VisibleIntegrators);
            if (String.IsNullOrEmpty(setting))
            {
                return (IntegratorType[])Enum.GetValues(typeof(IntegratorType));
            }

            // Each item is parsed with case-sensitive name matching. Items that fail are traced
            // and skipped, so a list of only bad entries yields an empty array rather than all
            // integrators, and duplicates are kept in order.
            string[] values = setting.Split(',');

            List<IntegratorType> integrators = new List<IntegratorType>();

            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    try
                    {
                        IntegratorType integratorType = (IntegratorType)Enum.Parse(typeof(IntegratorType),
                            values[i]);
                        integrators.Add(integratorType);
                    }
                    catch (FormatException exc)
                    {
                        Trace.WriteLineIf(ts.TraceError, exc);
                    }
                    catch (ArgumentException exc)
                    {
                        Trace.WriteLineIf(ts.TraceError, exc);
                    }
                }
            }

            return integrators.ToArray();
        }
    }
}
