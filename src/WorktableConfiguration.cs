using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Common.Config;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// Represents a user configuration class of WorktablePane in UI.
    /// </summary>
    public class WorktableConfiguration : GridConfiguration
    {
        #region Private classes, fields, properties and methods

        /// <summary>
        /// Config file group name of UI settings.
        /// </summary>
        private const string GroupName = "UI";

        /// <summary>
        /// Contains string constants for accessing UI configuration file.
        /// </summary>
        private class SettingName
        {
            internal const string Column = "Column";
            internal const string Editable = "Editable";
            internal const string TableViewMode = "TableViewMode";
            internal const string SingleCompoundView = "SingleCompoundView";
            internal const string VisibleColumnsPrefixFlatMultiCompounds = "Flat.MultiCompounds";
            internal const string VisibleColumnsPrefixFlatSingleCompound = "Flat.SingleCompound";
            internal const string VisibleColumnsPrefixNested = "Nested";
            internal const string FixSampleColumns = "FixSampleColumns";
            internal const string AutoReviewInterval = "AutoReviewInterval";
            internal const string OutlierBackColorHigh = "OutlierBackColorHigh";
            internal const string OutlierForeColorHigh = "OutlierForeColorHigh";
            internal const string OutlierBackColorLow = "OutlierBackColorLow";
            internal const string OutlierForeColorLow = "OutlierForeColorLow";
            internal const string OutlierBackColor = "OutlierBackColor";
            internal const string OutlierForeColor = "OutlierForeColor";
            internal const string OutlierEnabled = "OutlierEnabled";
            internal const string QuantErrorBackColor = "QuantErrorBackColor";
            internal const string QuantErrorForeColor = "QuantErrorForeColor";
            internal const string GroupSeparatorWidth = "GroupSeparatorWidth";

            /// <summary>
            /// Initializes a new instance of the <see cref="SettingName"/> class.
            /// </summary>
            private SettingName() { }
        }
        #endregion Private classes, fields, properties and methods

        // ----------------------------------------------------------------

        #region public fields, properties and methods

        /// <summary>
        /// Config file section name of worktable.
        /// </summary>
        public const string SectionName = "WorktablePane";

        /// <summary>
        /// Get or set the view mode of worktable.
        /// </summary>
        public static string TableViewMode
        {
            // This returns null both when no user configuration exists and when the value was
            // never stored, so callers must supply their own default view mode.
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config == null) ? null : config.GetString(GroupName, SectionName, SettingName.TableViewMode);
            }
            // With no user configuration the value is silently discarded, and a later read still
            // returns null.
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                {
                    // The value is stored as given. Setting null or an unknown mode is not
                    // rejected here.
                    config.SetString(GroupName, SectionName, SettingName.TableViewMode, value);
                }
            }
        }

        /// <summary>
        /// Get or set whether display one compound only in worktable.
        /// </summary>
        public static bool SingleCompoundView
        {
            // Defaults to true, so the worktable starts in single-compound view until the user
            // changes it.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SingleCompoundView, true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SingleCompoundView, value); }
        }

        /// <summary>
        /// Get the column names of the specified relation which will be visible on UI.
        /// </summary>
        /// <param name="relationName">The relation name.</param>
        /// <param name="isFlatMode">true if the view mode of worktable is flatten; false if the view mode is relational.</param>
        /// <param name="isSingleCompound">true indicates to get compound relation column names;
        /// false indicates to get component relation column names if the view mode is flatten; this parameter can be ignored in relational mode.</param>
        /// <param name="defaultValues">The default column names string array.</param>
        /// <returns>The column names of the relation which will be visible on UI.</returns>
        /// <exception cref="ArgumentException">Any exception occurs during query.</exception>
        public static string[] GetVisibleColumns(string relationName, bool isFlatMode, bool isSingleCompound, string[] defaultValues)
        {
            // The key joins the view-mode prefix and the relation name with a dot, for example
            // "Flat.SingleCompound.Compound" or "Nested.Compound". It must match the key built in
            // SetVisibleColumns, or saved columns are never read back.
            StringBuilder settingName = new StringBuilder();

            if (isFlatMode)
            {
                settingName.Append(isSingleCompound ? SettingName.VisibleColumnsPrefixFlatSingleCompound : SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            }
            else
            {
                // In nested mode isSingleCompound is ignored, so both compound views share one
                // stored column list per relation.
                settingName.Append(SettingName.VisibleColumnsPrefixNested);
            }
            // The dot separator means a relation name that itself contains dots could produce the
            // same key as a different prefix and relation pair.
            settingName.Append('.');
            settingName.Append(relationName);

            // When no value is stored, the defaults passed in by the caller are what the worktable
            // shows.
            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);
        }

        /// <summary>
        /// Set the column names of the specified relation which will be visible on UI.
        /// </summary>
        /// <param name="relationName">The relation name.</param>
        /// <param name="isFlatMode">true if the view mode of worktable is flatten; false if the view mode is relational.</param>
        /// <param name="isSingleCompound">true indicates to get compound relation column names;
        /// false indicates to get component relation column names if the view mode is flatten; this parameter can be ignored in relational mode.</param>
        /// <param name="columnNames">The column names of the relation which will be visible on UI.</param>
        /// <exception cref="ArgumentException">Any exception occurs during query.</exception>
        public static void SetVisibleColumns(string relationName, bool isFlatMode, bool isSingleCompound, IEnumerable<string> columnNames)
        {
            // This key has to be built exactly as in GetVisibleColumns. If the two drift apart,
            // the columns are saved under one key and read from another, and the defaults come
            // back every time.
            StringBuilder settingName = new StringBuilder();

            if (isFlatMode)
            {
                settingName.Append(isSingleCompound ? SettingName.VisibleColumnsPrefixFlatSingleCompound : SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            }
            else
            {
                settingName.Append(SettingName.VisibleColumnsPrefixNested);
            }
            settingName.Append('.');
            settingName.Append(relationName);

            // Columns are saved under the same section as every other worktable setting, so a
            // column list and a setting that happen to share a key name would clash.
            SetVisibleColumns(SectionName, settingName.ToString(), columnNames);
        }

        /// <summary>
        /// Gets or sets whether fixed the columns of datafile's sample name, sample type and sample level when scroll horizontally.
        /// </summary>
        public static bool FixSampleColumns
        {
            // Defaults to true, so the sample columns stay frozen during horizontal scrolling
            // unless the user turns this off.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FixSampleColumns, true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FixSampleColumns, value); }
        }

        /// <summary>
        /// Gets or sets the interval of worktable automatically review, unit: milli-second. Negative value indicates DISABLE to auto review.
        /// </summary>
        public static int AutoReviewInterval
        {
            // The default is 1500 ms. A negative value disables auto review, so code reading this
            // must test the sign before using it as a timer interval.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AutoReviewInterval, 1500); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AutoReviewInterval, value); }
        }

        /// <summary>
        /// Gets or sets the background color of an analyte calibration outlier is out of high tolerance.
        /// </summary>
        public static System.Drawing.Color OutlierBackColorHigh
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierBackColorHigh, Color.Red); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierBackColorHigh, value); }
        }

        /// <summary>
        /// Gets or sets the foreground color of an analyte calibration outlier is out of high tolerance.
        /// </summary>
        public static System.Drawing.Color OutlierForeColorHigh
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierForeColorHigh, Color.White); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierForeColorHigh, value); }
        }

        /// <summary>
        /// Gets or sets the background color of an analyte calibration outlier is out of low tolerance.
        /// </summary>
        public static System.Drawing.Color OutlierBackColorLow
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierBackColorLow, Color.Blue); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierBackColorLow, value); }
        }

        /// <summary>
        /// Gets or sets the foreground color of an analyte calibration outlier is out of low tolerance.
        /// </summary>
        public static System.Drawing.Color OutlierForeColorLow
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierForeColorLow, Color.White); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierForeColorLow, value); }
        }

        /// <summary>
        /// Gets or sets the background color of an analyte response outlier.
        /// </summary>
        public static System.Drawing.Color OutlierBackColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierBackColor, Color.Orange); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierBackColor, value); }
        }

        /// <summary>
        /// Gets or sets the foreground color of an analyte response outlier.
        /// </summary>
        public static System.Drawing.Color OutlierForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierForeColor, Color.Black); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierForeColor, value); }
        }

        /// <summary>
        /// Gets or sets the background color of an analyte which calculates quantitation error.
        /// </summary>
        public static System.Drawing.Color QuantErrorBackColor
        {
            // The default is built from ARGB components with full alpha, so the cell is opaque and
            // no predefined colour name is involved.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QuantErrorBackColor, Color.FromArgb(0xFF, 0xFF, 0xC0, 0xA4)); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QuantErrorBackColor, value); }
        }

        /// <summary>
        /// Gets or sets the foreground color of an analyte which calculates quantitation error.
        /// </summary>
        public static System.Drawing.Color QuantErrorForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QuantErrorForeColor, Color.Black); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QuantErrorForeColor, value); }
        }

        /// <summary>
        /// Gets or sets the width of group separator.
        /// </summary>
        public static int GroupSeparatorWidth
        {
            // Defaults to 1. No range is enforced here, so the stored value reaches the grid
            // unchanged, even zero or a negative number.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GroupSeparatorWidth, 1); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.GroupSeparatorWidth, value); }
        }
        #endregion public fields, properties and methods

        // ----------------------------------------------------------------

        #region Internal fields, properties and methods

        public static bool GetOutlierEnabled(string name)
        {
            StringBuilder settingName = new StringBuilder();
            // The invariant culture keeps the key text the same on every locale. For example, the
            // name "Area" gives "OutlierEnabled.Area". Each outlier name has its own flag, and it
            // defaults to true when none is stored.
            settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}", SettingName.OutlierEnabled, name);
            return UIConfiguration.GetUserValue(GroupName, SectionName, settingName.ToString(), true);
        }

        public static void SetOutlierEnabled(string name, bool enabled)
        {
            StringBuilder settingName = new StringBuilder();
            // This must format the key the same way as GetOutlierEnabled, so that a flag written
            // here is the one read back there.
            settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}", SettingName.OutlierEnabled, name);
            UIConfiguration.SetUserValue(GroupName, SectionName, settingName.ToString(), enabled);
        }

        /// <summary>
        /// Get the caption of the specified relation column name for display.
        /// </summary>
        /// <param name="relationName">The name of the relation which the column belongs to.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="instrumentType">Specifies the current instrument type.</param>
        /// <returns>The caption of the column for display. It's null if the caption can not be found.</returns>
        /// <exception cref="System.ArgumentException">RelationName or columnName is null.</exception>
        public static string GetColumnCaption(string relationName, string columnName, InstrumentType instrumentType)
        {
            // The lookup is scoped to this pane's section, so the same relation and column can
            // carry a different caption in other panes. It returns null when no caption is found.
            return GetColumnCaption(SectionName, relationName, columnName, instrumentType);
        }

        /// <summary>
        /// Get the tooltip test of the specified relation column name for display.
        /// </summary>
        /// <param name="relationName">The name of the relation which the column belongs to.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="instrument">The current instrument type.</param>
        /// <returns>The tooltip text of the column for display. It's null if the tooltip text can not be found.</returns>
        /// <exception cref="System.ArgumentException">RelationName or columnName is null.</exception>
        public static string GetColumnTooltipText(string relationName, string columnName, InstrumentType instrument)
        {
            // Like captions, tooltips are looked up under this pane's section and the given
            // instrument type, and the result is null when none is found.
            return GetColumnTooltipText(SectionName, relationName, columnName, instrument);
        }

        /// <summary>
        /// Test the specified relation column name can be modified on UI or not.
        /// </summary>
        /// <param name="relationName">The name of the relation which the column belongs to.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <returns>True indicates the column can be modified on UI; false indicates the column can NOT be modified on UI.</returns>
        /// <exception cref="System.ArgumentException">RelationName and/or columnName is null.</exception>
        public static bool IsColumnEditable(string relationName, string columnName)
        {
            // Editability is read from the local configuration, not the per-user one, so users
            // cannot make a column editable through their own settings; with no local
            // configuration every column is read-only.
            AppConfiguration localConfig = AppConfiguration.GetLocalConfiguration();
            if (localConfig == null)
            {
                return false;
            }

            StringBuilder settingName = new StringBuilder();
            // The relation-specific key is tried first, for example "Column.Sample.Name.Editable"
            // for relation "Sample" and column "Name", so one relation can override the general
            // rule for a column name.
            settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", SettingName.Column, relationName, columnName, SettingName.Editable);
            string editable = localConfig.GetString(GroupName, SectionName, settingName.ToString());

            // Only a missing key falls back to the relation-independent key
            // "Column.Name.Editable"; a key that is present with any value, even an empty one,
            // stops the search.
            if (editable == null)
            {
                settingName = new StringBuilder();
                settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", SettingName.Column, columnName, SettingName.Editable);
                editable = localConfig.GetString(GroupName, SectionName, settingName.ToString());
            }

            // Only the exact lowercase string "true" makes a column editable; "True", "TRUE", "1",
            // a missing key or any other value all yield false, because the comparison is ordinal
            // and case-sensitive.
            return "true" == editable;
        }
        #endregion Internal fields, properties and methods
    }
}
