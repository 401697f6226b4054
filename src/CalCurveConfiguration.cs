/*
 * Exposes the per-user display settings of the calibration curve pane as static properties. Each
 * getter passes UIConfiguration.GetUserValue the fixed group "UI", the section
 * "CalibrationCurvePane", a key string from the nested SettingName class and a default value, and
 * each setter writes back under the same three names. Some defaults come from the shared Graphics*
 * values on UIConfiguration, some are fixed or system colors, and AssistantPointColor is derived
 * from AssistantPointLineColor. The assistant's visible columns bypass UIConfiguration and are
 * kept as one comma-joined string in AppConfiguration. CopyTo and CopyFrom move the whole section
 * to or from a System.Configuration.Configuration object.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    using System;
    using System.Drawing;
    using System.Configuration;
    using Agilent.MassSpectrometry.DataAnalysis.Common.Config;
    /// <summary>
    /// Sealed, with a private constructor and only static members, so it is never instantiated; no
    /// value is cached here, and every read goes back to the user configuration store.
    /// </summary>
    public sealed class CalCurveConfiguration
    {
        #region Constructors

        // To prevent instantiation
        private CalCurveConfiguration()
        {
        }
        /// <summary>
        /// Holds the key under which each setting is stored. Each constant's text matches its own
        /// name, and the text, not the C# identifier, is what is persisted. Changing a string makes
        /// values saved under the old key unreachable. Note that some keys differ in case from
        /// their public properties, such as ShowQc for ShowQC and QcFillColor for QCFillColor.
        /// </summary>
        private class SettingName
        {
            // To prevent instantiation
            private SettingName()
            {
            }

            /// <summary>
            /// Keys for the curve and point series. The Assistant* keys are separate from the plain
            /// point keys, so the two kinds of point are styled independently.
            /// </summary>
            internal const string CurveColor = "CurveColor";
            internal const string PointSize = "PointSize";
            internal const string PointColor = "PointColor";
            internal const string PointLineColor = "PointLineColor";
            internal const string DisabledPointColor = "DisabledPointColor";
            internal const string DisabledPointLineColor = "DisabledPointLineColor";
            internal const string AssistantPointColor = "AssistantPointColor";
            internal const string AssistantPointLineColor = "AssistantPointLineColor";
            internal const string AssistantDisabledPointColor = "AssistantDisabledPointColor";
            internal const string AssistantDisabledPointLineColor = "AssistantDisabledPointLineColor";
            /// <summary>
            /// The only key not read through UIConfiguration.GetUserValue; it holds a
            /// comma-separated string written and read by SetAssistantVisibleColumns and
            /// GetAssistantVisibleColumns.
            /// </summary>
            internal const string AssistantVisibleColumns = "AssistantVisibleColumns";
            /// <summary>
            /// These keys share their meaning with the UIConfiguration.Graphics* defaults used by
            /// the zoom pane properties, but they are stored under this pane's own section.
            /// </summary>
            internal const string BackColor = "BackColor";
            internal const string ForeColor = "ForeColor";
            internal const string GridlinesVisible = "GridlinesVisible";
            internal const string GridlinesColor = "GridlinesColor";
            internal const string PaneBorderWidth = "PaneBorderWidth";
            internal const string PaneBorderColor = "PaneBorderColor";
            internal const string IstdResponsesColor = "IstdResponsesColor";
            internal const string ShowCoefficients = "ShowCoefficients";
            internal const string ShowQc = "ShowQc";
            internal const string ShowCc = "ShowCc";
            internal const string ShowIstdResponse = "ShowIstdResponse";
            internal const string QcFillColor = "QcFillColor";
            internal const string QcLineColor = "QcLineColor";
            internal const string CcFillColor = "CcFillColor";
            internal const string CcLineColor = "CcLineColor";
            internal const string RelativeConcentration = "RelativeConcentration";
            internal const string ShowStandardDeviationBars = "ShowStandardDeviationBars";
            internal const string StandardDeviationBarColor = "StandardDeviationBarColor";
            internal const string XLogScale = "XLogScale";
            internal const string YLogScale = "YLogScale";
            internal const string ShowCurrentSampleMarker = "ShowCurrentSampleMarker";
            internal const string CurrentSampleMarkerColor = "CurrentSampleMarkerColor";
            /// <summary>
            /// PrintPageSettings holds an opaque string whose format is decided by the code that
            /// sets it.
            /// </summary>
            internal const string PrintLandscape = "PrintLandscape";
            internal const string PrintPageSettings = "PrintPageSettings";
        }
        #endregion

        #region Methods

        /// <summary>
        /// Enum.GetValues returns an Array whose runtime type is CurveFitType[], so the direct cast
        /// succeeds. The values come back ordered by their underlying numeric value, in a new array
        /// on each call that callers may change freely.
        /// </summary>
        public static CurveFitType[] GetAvailableCurveFitTypes()
        {
            return (CurveFitType[])Enum.GetValues(typeof(CurveFitType));
        }

        /// <summary>
        /// Same pattern as GetAvailableCurveFitTypes, applied to CurveFitOrigin.
        /// </summary>
        public static CurveFitOrigin[] GetAvailableCurveFitOrigins()
        {
            return (CurveFitOrigin[])Enum.GetValues(typeof(CurveFitOrigin));
        }

        /// <summary>
        /// Same pattern again, for CurveFitWeighting; all three lists follow the enum declarations
        /// with no filtering.
        /// </summary>
        public static CurveFitWeighting[] GetAvailableCurveFitWeightings()
        {
            return (CurveFitWeighting[])Enum.GetValues(typeof(CurveFitWeighting));
        }

        /// <summary>
        /// GroupName and SectionName address every value this class reads or writes, including
        /// those moved by CopyTo and CopyFrom. Changing either one points all properties at a
        /// different location, so earlier saved values are no longer read.
        /// </summary>
        private const string GroupName = "UI";
        private const string SectionName = "CalibrationCurvePane";

        #region Zoom pane

        /// <summary>
        /// The default comes from the shared graphics back color and is read again on every get, so
        /// a change to UIConfiguration.GraphicsBackColor shows up here without any caching.
        /// </summary>
        public static Color BackColor
        {
            get
            {
                Color defaultValue = UIConfiguration.GraphicsBackColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BackColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BackColor, value);
            }
        }

        /// <summary>
        /// Its default is UIConfiguration.GraphicsForeColor, the same source used by PointLineColor
        /// and DisabledPointLineColor. It is not this property's stored value.
        /// </summary>
        public static Color ForeColor
        {
            get
            {
                Color defaultValue = UIConfiguration.GraphicsForeColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ForeColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ForeColor, value);
            }
        }

        /// <summary>
        /// Whether gridlines are visible defaults to the shared
        /// UIConfiguration.GraphicsGridlinesVisible flag.
        /// </summary>
        public static bool GridlinesVisible
        {
            get
            {
                bool defaultValue = UIConfiguration.GraphicsGridlinesVisible;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GridlinesVisible, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.GridlinesVisible, value);
            }
        }

        public static Color GridlinesColor
        {
            get
            {
                Color defaultValue = UIConfiguration.GraphicsGridlinesColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GridlinesColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.GridlinesColor, value);
            }
        }

        public static Color PaneBorderColor
        {
            get
            {
                Color defaultValue = UIConfiguration.GraphicsPaneBorderColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderColor, value);
            }
        }

        /// <summary>
        /// A plain int with no range check in either accessor, so a setter call with zero or a
        /// negative width is stored exactly as given.
        /// </summary>
        public static int PaneBorderWidth
        {
            get
            {
                int defaultValue = UIConfiguration.GraphicsPaneBorderWidth;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth, value);
            }
        }
        #endregion

        #region Curve Series

        /// <summary>
        /// Public and separate from CurveColor so the built-in value can be read without touching
        /// the store. SystemColors.WindowText follows the current Windows color scheme, so its ARGB
        /// value can differ between machines and sessions.
        /// </summary>
        public static Color DefaultCurveColor
        {
            get
            {
                return SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Copies the default into a local before the lookup. This is the same as passing
        /// DefaultCurveColor directly, which is what PointColor does.
        /// </summary>
        public static Color CurveColor
        {
            get
            {
                Color defaultValue = DefaultCurveColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.CurveColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.CurveColor, value);
            }
        }
        #endregion

        #region Point Series

        /// <summary>
        /// Matches DefaultCurveColor (SystemColors.WindowText), so with nothing saved the points
        /// and the curve get the same color.
        /// </summary>
        public static Color DefaultPointColor
        {
            get
            {
                return SystemColors.WindowText;
            }
        }

        public static Color PointColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PointColor, DefaultPointColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PointColor, value);
            }
        }

        /// <summary>
        /// The fixed default for PointSize. Its unit depends on how the drawing code uses
        /// PointSize.
        /// </summary>
        public static int DefaultPointSize
        {
            get
            {
                return 4;
            }
        }

        /// <summary>
        /// Like PaneBorderWidth, the setter stores any int, including zero or negative values.
        /// </summary>
        public static int PointSize
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PointSize, DefaultPointSize);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PointSize, value);
            }
        }

        /// <summary>
        /// Has no Default* companion. Its fallback is the shared UIConfiguration.GraphicsForeColor,
        /// not this pane's own ForeColor setting, so changing ForeColor here does not change this
        /// default.
        /// </summary>
        public static Color PointLineColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PointLineColor, UIConfiguration.GraphicsForeColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PointLineColor, value);
            }
        }

        /// <summary>
        /// The default is Color.Transparent, whose alpha is 0, so this color stays invisible until
        /// a user value is stored.
        /// </summary>
        public static Color DisabledPointColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.DisabledPointColor, Color.Transparent);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.DisabledPointColor, value);
            }
        }

        /// <summary>
        /// Uses the same fallback as PointLineColor, so with nothing saved, enabled and disabled
        /// points share this color.
        /// </summary>
        public static Color DisabledPointLineColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.DisabledPointLineColor, UIConfiguration.GraphicsForeColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.DisabledPointLineColor, value);
            }
        }

        /// <summary>
        /// Color.FromArgb(alpha, baseColor) keeps the red, green and blue of baseColor and replaces
        /// only its alpha. The default is built from the AssistantPointLineColor getter, which
        /// itself reads the store, so a saved line color changes this default too. For example, a
        /// stored line color of (255, 255, 0, 0) gives a default of (128, 255, 0, 0), about half
        /// opaque. A color saved under AssistantPointColor replaces the derived value.
        /// </summary>
        public static Color AssistantPointColor
        {
            get
            {
                Color defaultValue = Color.FromArgb(128, AssistantPointLineColor);
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AssistantPointColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AssistantPointColor, value);
            }
        }

        /// <summary>
        /// KnownColor.Highlight is the system selection color, which Color resolves from the
        /// current Windows settings. AssistantPointColor derives its default from this getter, so
        /// changing this default also changes that one.
        /// </summary>
        public static Color AssistantPointLineColor
        {
            get
            {
                Color defaultValue = Color.FromKnownColor(KnownColor.Highlight);
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AssistantPointLineColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AssistantPointLineColor, value);
            }
        }

        /// <summary>
        /// Matches DisabledPointColor: the default is transparent, with alpha 0.
        /// </summary>
        public static Color AssistantDisabledPointColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AssistantDisabledPointColor, Color.Transparent);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AssistantDisabledPointColor, value);
            }
        }

        /// <summary>
        /// Has the same Highlight default as AssistantPointLineColor but is stored under its own
        /// key and read on its own; setting one does not change the other.
        /// </summary>
        public static Color AssistantDisabledPointLineColor
        {
            get
            {
                Color defaultValue = Color.FromKnownColor(KnownColor.Highlight);
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AssistantDisabledPointLineColor, defaultValue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AssistantDisabledPointLineColor, value);
            }
        }
        #endregion

        #region Calibration Table

        /// <summary>
        /// Fixed at Color.Green, a named color, so unlike the SystemColors defaults it does not
        /// depend on the system theme.
        /// </summary>
        public static Color DefaultIstdResponsesColor
        {
            get
            {
                return Color.Green;
            }
        }

        public static Color IstdResponsesColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.IstdResponsesColor, DefaultIstdResponsesColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.IstdResponsesColor, value);
            }
        }

        /// <summary>
        /// Defaults to true through an inline literal, with no public Default* property, unlike
        /// ShowQC and ShowCC.
        /// </summary>
        public static bool ShowCoefficients
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowCoefficients, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowCoefficients, value);
            }
        }

        public static bool DefaultShowQC
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The public name is ShowQC but the stored key is "ShowQc", so external configuration
        /// files must use the key's spelling.
        /// </summary>
        public static bool ShowQC
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowQc, DefaultShowQC);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowQc, value);
            }
        }

        public static bool DefaultShowCC
        {
            get
            {
                return true;
            }
        }

        public static bool ShowCC
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowCc, DefaultShowCC);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowCc, value);
            }
        }

        public static bool DefaultShowIstdResponses
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The default comes from DefaultShowIstdResponses (plural), so this is the only flag in
        /// the table region that starts off hidden.
        /// </summary>
        public static bool ShowIstdResponse
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowIstdResponse, DefaultShowIstdResponses);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowIstdResponse, value);
            }
        }
        #endregion

        #region QC and Other Annotations

        /// <summary>
        /// QC annotations default to a light blue line over a blue fill, and CC annotations default
        /// to pink over red. Each color is a separate key.
        /// </summary>
        public static Color DefaultQCLineColor
        {
            get
            {
                return Color.LightBlue;
            }
        }

        public static Color QCLineColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QcLineColor, DefaultQCLineColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QcLineColor, value);
            }
        }

        public static Color DefaultQCFillColor
        {
            get
            {
                return Color.Blue;
            }
        }

        public static Color QCFillColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QcFillColor, DefaultQCFillColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QcFillColor, value);
            }
        }

        public static Color DefaultCCFillColor
        {
            get
            {
                return Color.Red;
            }
        }

        public static Color CCFillColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.CcFillColor, DefaultCCFillColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.CcFillColor, value);
            }
        }

        public static Color DefaultCCLineColor
        {
            get
            {
                return Color.Pink;
            }
        }

        public static Color CCLineColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.CcLineColor, DefaultCCLineColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.CcLineColor, value);
            }
        }
        #endregion

        #region Assistant

        /// <summary>
        /// Reads the raw string straight from AppConfiguration rather than through
        /// UIConfiguration.GetUserValue. When there is no user configuration, or no stored value,
        /// it returns an empty array, never null.
        /// </summary>
        public static string[] GetAssistantVisibleColumns()
        {
            AppConfiguration configuration = AppConfiguration.GetUserConfiguration();

            string value = configuration != null ?
                configuration.GetString(GroupName, SectionName, SettingName.AssistantVisibleColumns) :
                null;

            // Splits on commas alone with no trimming, so a stored "Name,Amount" yields {"Name",
            // "Amount"}, and a stored " Amount" keeps its leading space. A column name that
            // contains a comma is split into parts.
            return value != null ? value.Split(',') : new string[0];
        }

        /// <summary>
        /// Does nothing when no user configuration exists, so the columns passed in are dropped
        /// without an error. A null or empty array stores an empty string.
        /// </summary>
        public static void SetAssistantVisibleColumns(string[] columns)
        {
            AppConfiguration configuration = AppConfiguration.GetUserConfiguration();
            if (null == configuration)
                return;

            System.Text.StringBuilder value = new System.Text.StringBuilder();
            if (columns != null)
                for (int i = 0; i < columns.Length; i++)
                {
                    // Writes a comma before every element except the first. For {"A", "B", "C"}
                    // this builds "A,B,C", with no comma at either end, which is the form
                    // GetAssistantVisibleColumns splits apart. A null element appends nothing,
                    // leaving two commas side by side.
                    if (0 < i)
                        value.Append(',');

                    value.Append(columns[i]);
                }

            configuration.SetString(GroupName, SectionName, SettingName.AssistantVisibleColumns, value.ToString());
        }
        #endregion

        /// <summary>
        /// Defaults to true through an inline literal, like ShowCoefficients and PrintLandscape.
        /// </summary>
        public static bool RelativeConcentration
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.RelativeConcentration, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.RelativeConcentration, value);
            }
        }

        /// <summary>
        /// Error bars start hidden. When shown, their color comes from StandardDeviationBarColor,
        /// which defaults to gray.
        /// </summary>
        public static bool DefaultShowStandardDeviationBars
        {
            get
            {
                return false;
            }
        }

        public static bool ShowStandardDeviationBars
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowStandardDeviationBars, DefaultShowStandardDeviationBars);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowStandardDeviationBars, value);
            }
        }

        public static Color DefaultStandardDeviationBarColor
        {
            get
            {
                return Color.Gray;
            }
        }

        public static Color StandardDeviationBarColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.StandardDeviationBarColor, DefaultStandardDeviationBarColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.StandardDeviationBarColor, value);
            }
        }

        /// <summary>
        /// The marker starts visible, in dark blue (DefaultCurrentSampleMarkerColor). The two
        /// settings are stored independently.
        /// </summary>
        public static bool DefaultShowCurrentSampleMarker
        {
            get
            {
                return true;
            }
        }

        public static bool ShowCurrentSampleMarker
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowCurrentSampleMarker, DefaultShowCurrentSampleMarker);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowCurrentSampleMarker, value);
            }
        }

        public static Color DefaultCurrentSampleMarkerColor
        {
            get
            {
                return Color.DarkBlue;
            }
        }

        public static Color CurrentSampleMarkerColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.CurrentSampleMarkerColor, DefaultCurrentSampleMarkerColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.CurrentSampleMarkerColor, value);
            }
        }

        /// <summary>
        /// Both axes default to a linear scale (false), and each axis has its own key, so the X and
        /// Y scales can be set separately.
        /// </summary>
        public static bool XLogScale
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.XLogScale, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.XLogScale, value);
            }
        }

        public static bool YLogScale
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.YLogScale, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.YLogScale, value);
            }
        }

        /// <summary>
        /// Passes only this class's group and section names, with the target object, to
        /// UIConfiguration.CopyTo, so the transfer covers the CalibrationCurvePane section rather
        /// than single properties. GetAssistantVisibleColumns reads through AppConfiguration, but
        /// its key lives under the same group and section names.
        /// </summary>
        public static void CopyTo(System.Configuration.Configuration configuration)
        {
            UIConfiguration.CopyTo(GroupName, SectionName, configuration);
        }
        #region Print

        /// <summary>
        /// Defaults to true through an inline literal, so landscape orientation is used until a
        /// value is saved.
        /// </summary>
        public static bool PrintLandscape
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrintLandscape, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrintLandscape, value);
            }
        }

        /// <summary>
        /// The string is stored as given, with no parsing or checking here. Whatever writes it is
        /// responsible for its format.
        /// </summary>
        public static string PrintPageSettings
        {
            get
            {
                // The default is null, so callers must handle the case where no page settings were
                // ever saved.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrintPageSettings, null);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrintPageSettings, value);
            }
        }
        /// <summary>
        /// The reverse of CopyTo, using the same group and section pair. Since every getter reads
        /// the store on each access, values brought in here are seen on the next property read.
        /// </summary>
        public static void CopyFrom(System.Configuration.Configuration configuration)
        {
            UIConfiguration.CopyFrom(GroupName, SectionName, configuration);
        }
        #endregion
        #endregion
    }
}
