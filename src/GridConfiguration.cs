/*
 * Resolves what grids show (captions, tooltips, actions, hidden flags and visible-column lists for
 * tables, columns, column groups, scan types and sample types) and holds per-user cell styling.
 * Most text lookups walk a fixed chain: the local AppConfiguration, first in the caller's section
 * and then in the shared "TableSettings" section, and then the embedded TableResources strings.
 * Keys are built by joining parts with dots. Visible columns, header style, colours and
 * column-group captions come from the user configuration instead. Hidden-column checks fall back
 * to an embedded XML document, cached through a weak reference.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Agilent.MassSpectrometry.DataAnalysis.Common.Config;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public class GridConfiguration
    {
        internal GridConfiguration() { }

        /// <summary>
        /// Created on first access and reused afterwards. The base name must match the manifest
        /// name of the resources embedded in this assembly.
        /// </summary>
        internal static ResourceManager Resources
        {
            get
            {
                if (s_resources == null)
                {
                    s_resources = new ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.TableResources",
                        typeof(GridConfiguration).Assembly);
                }

                return s_resources;
            }
        }

		/// <summary>
		/// Returns the name of each SampleType value, in the order Enum.GetValues yields them
		/// (sorted by underlying value). These names are the keys the sample-type methods below
		/// expect.
		/// </summary>
		public static string[] GetSampleTypes()
		{
			List<string> list = new List<string>();
			foreach (Enum value in Enum.GetValues(typeof(SampleType)))
			{
				list.Add(value.ToString());
			}
			return list.ToArray();
		}

		/// <summary>
		/// The key comes from substituting the type into "SampleType.{0}.Hidden", so "Cal" gives
		/// "SampleType.Cal.Hidden". It is read from TableSettings with false as the default, and
		/// with no local configuration the answer is false.
		/// </summary>
		public static bool IsSampleTypeHidden(string sampleType)
		{
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, SettingName.SampleType_Hidden, sampleType);
            return (null != config) ? config.GetValue(GroupName, LocalSectionName, sb.ToString(), false) : false;
		}

		/// <summary>
		/// A configured caption wins. Otherwise the string is parsed as a SampleType and its
		/// localized enum text is used. Enum.Parse throws ArgumentException for unknown or empty
		/// names, and ArgumentNullException, a subclass, for null. Those are traced and the input
		/// is returned unchanged; any other exception is traced and rethrown.
		/// </summary>
		public static string GetSampleTypeCaption(string sampleType)
		{
			try
			{
				AppConfiguration config = AppConfiguration.GetLocalConfiguration();
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(CultureInfo.InvariantCulture, SettingName.SampleType_Caption, sampleType);
				string sampleTypeCaption = (null != config)
					? config.GetValue(GroupName, LocalSectionName, sb.ToString(), (string)null)
					: null;
				if (null == sampleTypeCaption)
				{
					SampleType sampleTypeEnum = (SampleType)Enum.Parse(typeof(SampleType), sampleType);
					sampleTypeCaption = EnumUtils.LocalizeEnumString(sampleTypeEnum);
				}

				return sampleTypeCaption;
			}
			catch (ArgumentException ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				return sampleType;
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				throw;
			}
		}

        /// <summary>
        /// Every path returns a fresh array. Instrument types not listed fall through to every
        /// ScanType value.
        /// </summary>
        public static ScanType[] GetScanTypes(InstrumentType instrumentType)
        {
            switch (instrumentType)
            {
                case InstrumentType.MS:
                    return new ScanType[] { ScanType.SIM, ScanType.ReactionMonitoring };
                case InstrumentType.MSMS:
                    return new ScanType[] { ScanType.MRM, ScanType.ReactionMonitoring };
                case InstrumentType.GPC:
                    return new ScanType[] { ScanType.ReactionMonitoring };
                default:
                    return (ScanType[])Enum.GetValues(typeof(ScanType));
            }
        }

        /// <summary>
        /// Only resources are consulted, never configuration. The key puts the scan type before the
        /// instrument type, e.g. "ScanType.MRM.MSMS.Caption", and a miss falls back to the
        /// localized enum text.
        /// </summary>
        public static string GetScanTypeCaption(InstrumentType instrumentType, ScanType scanType)
        {
            StringBuilder settingName = new StringBuilder();
            settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}",
                SettingName.ScanType,
                scanType,
                instrumentType,
                SettingName.Caption);

            string scanCaption = GridConfiguration.Resources.GetString(settingName.ToString());
            if (null == scanCaption)
            {
                scanCaption = EnumUtils.LocalizeEnumString(scanType);
            }

            return scanCaption;
        }

		/// <summary>
		/// Search order: "Table.&lt;relation&gt;.Caption" in the given section, then the same key
		/// in TableSettings, then resource "&lt;section&gt;.Table.&lt;relation&gt;.Caption", then
		/// resource "Table.&lt;relation&gt;.Caption". For section "Main" and relation "Batch", the
		/// third key is "Main.Table.Batch.Caption". If all four miss, null is returned, with no
		/// name fallback.
		/// </summary>
		public static string GetTableCaption(string sectionName, string relationName)
		{
			StringBuilder settingName = new StringBuilder();
			settingName.AppendFormat(CultureInfo.InvariantCulture,
					"{0}.{1}.{2}",
					SettingName.Table,
					relationName,
					SettingName.Caption);
			AppConfiguration config = AppConfiguration.GetLocalConfiguration();
			string caption = (null != config)
				? config.GetString(GroupName, sectionName, settingName.ToString())
				: null;
			if (null == caption)
			{
				caption = (null != config)
					? config.GetString(GroupName, LocalSectionName, settingName.ToString())
					: null;
			}
			// The section-qualified resource is tried before the plain one, so a section can
			// override the shared default string.
			if (null == caption)
			{
				StringBuilder sectionSettingName = new StringBuilder();
				sectionSettingName.AppendFormat(CultureInfo.InvariantCulture,
						"{0}.{1}.{2}.{3}",
						sectionName,
						SettingName.Table,
						relationName,
						SettingName.Caption);
				caption = GridConfiguration.Resources.GetString(sectionSettingName.ToString());
			}
			if (null == caption)
			{
				caption = GridConfiguration.Resources.GetString(settingName.ToString());
			}

			return caption;
		}

		/// <summary>
		/// Returns the first non-null hit of up to eight keys, or null. Example with section "S",
		/// relation "R", column "C" and suffix "Caption": configuration section S is searched for
		/// "Column.R.C.Caption" and then "Column.C.Caption", and TableSettings for the same two
		/// keys. Then resources are searched for "S.Column.R.C.Caption", "S.Column.C.Caption",
		/// "Column.R.C.Caption" and "Column.C.Caption". At each level the relation-specific key
		/// comes before the generic one.
		/// </summary>
		private static string GetColumnText(
			string sectionName,
			string relationName,
			string columnName,
			string suffix)
		{
			string text = null;
			StringBuilder settingName;
			AppConfiguration config = AppConfiguration.GetLocalConfiguration();
			// Without local configuration, the four configuration lookups are skipped and only
			// resource keys are tried.
			if (null != config)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture,
						"{0}.{1}.{2}.{3}",
						SettingName.Column,
						relationName,
						columnName,
						suffix);
				text = config.GetString(GroupName, sectionName, settingName.ToString());
				if (null == text)
				{
					settingName = new StringBuilder();
					settingName.AppendFormat(CultureInfo.InvariantCulture,
							"{0}.{1}.{2}",
							SettingName.Column,
							columnName,
							suffix);
					text = config.GetString(GroupName, sectionName, settingName.ToString());
				}

				if (null == text)
				{
					settingName = new StringBuilder();
					settingName.AppendFormat(CultureInfo.InvariantCulture,
							"{0}.{1}.{2}.{3}",
							SettingName.Column,
							relationName,
							columnName,
							suffix);
					text = config.GetString(GroupName, LocalSectionName, settingName.ToString());
				}

				if (null == text)
				{
					settingName = new StringBuilder();
					settingName.AppendFormat(CultureInfo.InvariantCulture,
							"{0}.{1}.{2}",
							SettingName.Column,
							columnName,
							suffix);
					text = config.GetString(GroupName, LocalSectionName, settingName.ToString());
				}
			}

			// Resources act as shipped defaults and are reached whenever configuration yields
			// nothing, whether or not it exists.
			if (null == text)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture,
						"{0}.{1}.{2}.{3}.{4}",
						sectionName,
						SettingName.Column,
						relationName,
						columnName,
						suffix);
				text = GridConfiguration.Resources.GetString(settingName.ToString());
			}

			if (null == text)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture,
						"{0}.{1}.{2}.{3}",
						sectionName,
						SettingName.Column,
						columnName,
						suffix);
				text = GridConfiguration.Resources.GetString(settingName.ToString());
			}

			if (null == text)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture,
						"{0}.{1}.{2}.{3}",
						SettingName.Column,
						relationName,
						columnName,
						suffix);
				text = GridConfiguration.Resources.GetString(settingName.ToString());
			}

			if (null == text)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture,
						"{0}.{1}.{2}",
						SettingName.Column,
						columnName,
						suffix);
				text = GridConfiguration.Resources.GetString(settingName.ToString());
			}

			return text;
		}

        /// <summary>
        /// Runs GetColumnText twice: first with suffix "&lt;instrument&gt;.Caption" (e.g.
        /// "MSMS.Caption", giving "Column.R.C.MSMS.Caption"), then with plain "Caption". An
        /// instrument-specific entry anywhere in the chain, even in resources, therefore beats a
        /// generic entry in configuration. If both passes miss, the column name is returned after a
        /// warning.
        /// </summary>
        public static string GetColumnCaption(string sectionName, string relationName, string columnName, InstrumentType instrumentType)
        {
			string caption = GetColumnText(sectionName, relationName, columnName, instrumentType.ToString() + "." + SettingName.Caption);
			if (null == caption)
			{
				caption = GetColumnText(sectionName, relationName, columnName, SettingName.Caption);
			}

			if (null == caption)
			{
				caption = columnName;
				Trace.WriteLineIf(ts.TraceWarning, "Column caption not found: " + columnName, CatWarning);
			}

            return caption;
        }

        /// <summary>
        /// Uses the same two-pass search as GetColumnCaption with "Tooltip" suffixes. Unlike
        /// captions, a miss returns null after the warning.
        /// </summary>
        public static string GetColumnTooltipText(
			string sectionName,
			string relationName,
			string columnName,
			InstrumentType instrument)
        {
			string tooltip = GetColumnText(sectionName, relationName, columnName, instrument.ToString() + "." + SettingName.Tooltip);
			if (null == tooltip)
			{
				tooltip = GetColumnText(sectionName, relationName, columnName, SettingName.Tooltip);
			}

			if (null == tooltip)
			{
				Trace.WriteLineIf(ts.TraceWarning, "Column tooltip text not found: " + columnName, CatWarning);
			}

            return tooltip;
        }

        /// <summary>
        /// TableSettings is passed as the section, the suffix is plain "Action", and there is no
        /// instrument-specific pass. The result is null when nothing is defined.
        /// </summary>
        public static string GetColumnAction(string relationName, string columnName)
        {
			return GetColumnText(LocalSectionName, relationName, columnName, SettingName.Action);
        }

        /// <summary>
        /// Reads a comma-separated list stored under "&lt;relation&gt;.VisibleColumns" in the user
        /// configuration; "Name,RT,Area" yields three names. A missing configuration, or a null or
        /// empty value, returns defaultValues itself. Split keeps empty entries, so "A,,B" yields
        /// an empty middle name.
        /// </summary>
        public static string[] GetVisibleColumns(string sectionName, string relationName, string[] defaultValues)
        {
            StringBuilder settingName = new StringBuilder();
            settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}", relationName, SettingName.VisibleColumns);

			AppConfiguration config = AppConfiguration.GetUserConfiguration();
			string visibleColumns = (null != config)
				? config.GetString(GroupName, sectionName, settingName.ToString())
				: null;

			return ((null != visibleColumns) && (0 < visibleColumns.Length))
                ? visibleColumns.Split(new char[] { ',' })
                : defaultValues;
        }

		/// <summary>
		/// Joins the names with commas in enumeration order, the format GetVisibleColumns splits,
		/// so column names must not contain commas. An empty sequence stores "", which reads back
		/// as the defaults. Nothing is written without a user configuration.
		/// </summary>
		public static void SetVisibleColumns(string sectionName, string relationName, IEnumerable<string> columnNames)
		{
			AppConfiguration config = AppConfiguration.GetUserConfiguration();
			if (null == config)
			{
				return;
			}

			StringBuilder value = new StringBuilder();
			foreach (string columnName in columnNames)
			{
				if (0 < value.Length)
				{
					value.Append(',');
				}

				value.Append(columnName);
			}

			StringBuilder settingName = new StringBuilder();
			settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}", relationName, SettingName.VisibleColumns);
              config.SetString(GroupName, sectionName, settingName.ToString(), value.ToString());
		}

        /// <summary>
        /// Four TableSettings keys are tried first, from most to least specific:
        /// relation+column+instrument, column+instrument, relation+column, then column alone. The
        /// first value present decides, and only the exact string "true" means hidden. With no
        /// local configuration the method returns false before the XML defaults are consulted.
        /// </summary>
        public static bool IsColumnHidden(string relationName, string columnName, InstrumentType instrumentType)
        {
			AppConfiguration localConfig = AppConfiguration.GetLocalConfiguration();
			if (null == localConfig)
			{
				return false;
			}

            StringBuilder settingName = new StringBuilder();
            settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}.{4}", SettingName.Column, 
                relationName, columnName, instrumentType, SettingName.Hidden);

			string hidden = localConfig.GetString(GroupName, LocalSectionName, settingName.ToString());
			if (null == hidden)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}",
					SettingName.Column,
					columnName,
					instrumentType,
					SettingName.Hidden);
				hidden = localConfig.GetString(GroupName, LocalSectionName, settingName.ToString());
			}

			if (null == hidden)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}",
					SettingName.Column,
					relationName,
					columnName,
					SettingName.Hidden);
				hidden = localConfig.GetString(GroupName, LocalSectionName, settingName.ToString());
			}

			if (null == hidden)
			{
				settingName = new StringBuilder();
				settingName.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}",
					SettingName.Column,
					columnName,
					SettingName.Hidden);
				hidden = localConfig.GetString(GroupName, LocalSectionName, settingName.ToString());
			}

			if (null != hidden)
			{
				return "true" == hidden;
			}

			// The embedded HiddenColumns XML is parsed on demand and held only weakly, so it can
			// be reclaimed and reparsed later. Copying Target into a local keeps it alive for this
			// call. The null check covers collection between IsAlive and Target.
			XmlDocument doc = null;
			if ((null != s_hiddenColumnsDocumentRef) && s_hiddenColumnsDocumentRef.IsAlive)
			{
				doc = s_hiddenColumnsDocumentRef.Target as XmlDocument;
			}

			if (null == doc)
			{
				doc = new XmlDocument();
				using (MemoryStream ms = new MemoryStream(Properties.Resources.HiddenColumns))
				{
					doc.Load(ms);
				}

				s_hiddenColumnsDocumentRef = new WeakReference(doc);
			}

			// The XML can only hide columns, never unhide them. Entries match on instrument and
			// relation, then on instrument with no relation attribute, then on neither attribute.
			// An entry with a relation but no instrument is matched by none of these queries.
			XPathNavigator navigator = doc.CreateNavigator();
			// look for the ideal match: instrument, relation and column
			string xpath = string.Format(CultureInfo.InvariantCulture,
				"/HiddenColumns/column[@name='{0}' and @instrument='{1}' and @relation='{2}']",
				columnName, instrumentType, relationName);
			if (null != navigator.SelectSingleNode(xpath))
			{
				return true;
			}

			// look for without the relation
			xpath = string.Format(CultureInfo.InvariantCulture, 
				"/HiddenColumns/column[@name='{0}' and @instrument='{1}' and not(@relation)]",
				columnName, instrumentType);
			if (null != navigator.SelectSingleNode(xpath))
			{
				return true;
			}

			// look for without the instrument
			xpath = string.Format(CultureInfo.InvariantCulture, 
				"/HiddenColumns/column[@name='{0}' and not(@instrument) and not(@relation)]",
				columnName);
			if (null != navigator.SelectSingleNode(xpath))
			{
				return true;
			}

			return false;
        }


		/// <summary>
		/// -1 is returned when nothing is stored; nothing in this class interprets it.
		/// </summary>
		public static short CellPadding
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.CellPadding, (short)-1);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.CellPadding, value);
			}
		}

		/// <summary>
		/// Uses AppConfiguration directly. It reads null, and sets are ignored, when no user
		/// configuration exists.
		/// </summary>
		public static string HeaderStyle
		{
			get
			{
				AppConfiguration config = AppConfiguration.GetUserConfiguration();
				return (null != config)
					? config.GetString(GroupName, LocalSectionName, SettingName.HeaderStyle)
					: null;
			}

			set
			{
				AppConfiguration config = AppConfiguration.GetUserConfiguration();
				if (null != config)
					config.SetString(GroupName, LocalSectionName, SettingName.HeaderStyle, value);
			}
		}

		/// <summary>
		/// All eight colour properties share the TableSettings user section, and each default
		/// applies only when no value is stored.
		/// </summary>
		public static Color ActiveCellBackColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellBackColor, Color.LightCyan);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellBackColor, value);
			}
		}

		public static Color ActiveCellForeColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellForeColor, Color.Black);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellForeColor, value);
			}
		}

		public static Color ActiveCellHighlightBackColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellHighlightBackColor, Color.DarkCyan);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightBackColor, value);
			}
		}

		public static Color ActiveCellHighlightForeColor
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellHighlightForeColor, Color.White);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightForeColor, value);
			}
		}

		public static Color ActiveCellBackColor2
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellBackColor2, Color.PowderBlue);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellBackColor2, value);
			}
		}

		public static Color ActiveCellForeColor2
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellForeColor2, Color.Black);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellForeColor2, value);
			}
		}

		public static Color ActiveCellHighlightBackColor2
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellHighlightBackColor2, Color.SteelBlue);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellHighlightBackColor2, value);
			}
		}

		public static Color ActiveCellHighlightForeColor2
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellHighlightForeColor2, Color.White);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName, LocalSectionName,
					SettingName.ActiveCellHighlightForeColor2, value);
			}
		}

		/// <summary>
		/// The key is "ColumnGroup.&lt;relation&gt;.Caption" and is read from the user
		/// configuration, unlike the other captions, which use the local one. Resources are tried
		/// next, and a miss is traced and answered with the relation name.
		/// </summary>
		public static string GetColumnGroupCaption(string relationName)
		{
			StringBuilder settingName = new StringBuilder(SettingName.ColumnGroupName);
			settingName.Append('.');
			settingName.Append(relationName);
			settingName.Append('.');
			settingName.Append(SettingName.Caption);

			AppConfiguration config = AppConfiguration.GetUserConfiguration();
			string value = (null != config)
				? config.GetString(GroupName, LocalSectionName, settingName.ToString())
				: null;

			if (null == value)
			{
				value = GridConfiguration.Resources.GetString(settingName.ToString());
			}

			if (null == value)
			{
				Trace.WriteLineIf(ts.TraceWarning, "Group name caption for " + relationName
					+ " not found in configuration or resources.", CatWarning);
				value = relationName;
			}

			return value;
		}

        /// <summary>
        /// Key fragments that the methods above join with dots. The SampleType_* entries are
        /// composite-format strings whose {0} takes the sample type.
        /// </summary>
        private class SettingName
        {
			internal const string Table = "Table";
			internal const string Column = "Column";
            internal const string Caption = "Caption";
			internal const string Tooltip = "Tooltip";
            internal const string VisibleColumns = "VisibleColumns";
            internal const string Hidden = "Hidden";
            internal const string Action = "Action";
            internal const string ScanType = "ScanType";
			internal const string ColumnGroupName = "ColumnGroup";
			internal const string CellPadding = "CellPadding";
			internal const string HeaderStyle = "HeaderStyle";
			internal const string SampleType_Hidden = "SampleType.{0}.Hidden";
			internal const string SampleType_Caption = "SampleType.{0}.Caption";

			internal const string ActiveCellBackColor = "ActiveCellBackColor";
			internal const string ActiveCellForeColor = "ActiveCellForeColor";
			internal const string ActiveCellHighlightBackColor = "ActiveCellHighlightBackColor";
			/// <summary>
			/// The key text has a lowercase "h", unlike the constant name; the key string is what
			/// the store sees.
			/// </summary>
			internal const string ActiveCellHighlightForeColor = "ActiveCellhighlightForeColor";
            internal const string ActiveCellBackColor2 = "ActiveCellBackColor2";
            internal const string ActiveCellForeColor2 = "ActiveCellForeColor2";
            internal const string ActiveCellHighlightBackColor2 = "ActiveCellHighlightBackColor2";
            internal const string ActiveCellHighlightForeColor2 = "ActiveCellhighlightForeColor2";


            private SettingName() { }
        }

        private const string CatError = "[ERROR] GridConfiguration";
        private const string CatWarning = "[WARNING] GridConfiguration";

        /// <summary>
        /// Every configuration lookup in this class uses this group. TableSettings serves as the
        /// shared fallback section and holds the per-user styling.
        /// </summary>
        private const string GroupName = @"UI";
        private const string LocalSectionName = "TableSettings";
        /// <summary>
        /// Held weakly so the parsed hidden-column XML can be collected between calls;
        /// IsColumnHidden reloads it when the target is gone.
        /// </summary>
        private static WeakReference s_hiddenColumnsDocumentRef;
        private static ResourceManager s_resources;

    }
}
