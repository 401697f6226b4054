/*
 * Per-user appearance and printing settings for the metrics plot pane, stored under the UI group
 * and the MetricsPlotPane section. The colour, gridline and border properties take their fallback
 * from UIConfiguration's shared graphics settings, which are read again on every get. The pane
 * therefore follows the application-wide look until it has its own stored value. The printing
 * settings use fixed fallbacks instead.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
#pragma warning disable 1591
    public sealed class MetricsPlotConfiguration
    {
        /// <summary>
        /// Key names within the section; the private constructor leaves the class as a constants
        /// holder.
        /// </summary>
        private sealed class SettingName
        {
            internal const string BackColor = "BackColor";
            internal const string ForeColor = "ForeColor";
            internal const string GridlinesVisible = "GridlinesVisible";
            internal const string GridlinesColor = "GridlinesColor";
            internal const string PaneBorderWidth = "PaneBorderWidth";
            internal const string PaneBorderColor = "PaneBorderColor";
            internal const string PrintLandscape = "PrintLandscape";
            internal const string PrintPageSettings = "PrintPageSettings";

            private SettingName()
            {
            }
        }

        private const string GroupName = "UI";
        private const string SectionName = "MetricsPlotPane";
#pragma warning restore 1591

        private MetricsPlotConfiguration() { }

        #region Default graph colors

        /// <summary>
        ///  Gets or sets the pane BackColor property.
        /// </summary>
        public static Color BackColor
        {
            get
            {
                // The shared fallback is fetched on each get, so a later change to the global
                // graphics colour shows here unless this pane has its own stored colour.
                Color graphicsBackColor = UIConfiguration.GraphicsBackColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BackColor, graphicsBackColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BackColor, value);
            }
        }

        /// <summary>
        ///  Gets or sets the text color. (the font Color property)
        /// </summary>
        public static Color ForeColor
        {
            get
            {
                Color graphicsForeColor = UIConfiguration.GraphicsForeColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ForeColor, graphicsForeColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ForeColor, value);
            }
        }

        /// <summary>
        ///  Gets whether gridlines are visible.
        /// </summary>
        public static bool GridlinesVisible
        {
            get
            {
                // Gridline settings are read-only here and can only be overridden by values
                // already present in user configuration.
                bool visible = UIConfiguration.GraphicsGridlinesVisible;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GridlinesVisible, visible);
            }
        }

        /// <summary>
        ///  Gets the gridlines color.
        /// </summary>
        public static Color GridlinesColor
        {
            get
            {
                Color gridlineColor = UIConfiguration.GraphicsGridlinesColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GridlinesColor, gridlineColor);
            }
        }

        /// <summary>
        ///  Gets or sets the width of the pane border line.
        /// </summary>
        public static int PaneBorderWidth
        {
            get
            {
                // Falls back to the shared border width; nothing here checks the range of a stored
                // or assigned width.
                int width = UIConfiguration.GraphicsPaneBorderWidth;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth, width);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth, value);
            }
        }

        /// <summary>
        ///  Gets or sets the color of the pane border line.
        /// </summary>
        public static Color PaneBorderColor
        {
            get
            {
                Color borderColor = UIConfiguration.GraphicsPaneBorderColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderColor, borderColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderColor, value);
            }
        }
        
        #endregion

        #region Printing defaults

        /// <summary>
        ///  Gets or sets the PrintLandscape property.
        /// </summary>
        public static bool PrintLandscape
        {
            get
            {
                // Landscape is the print default until the user stores otherwise.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrintLandscape, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrintLandscape, value);
            }
        }

        /// <summary>
        ///  Gets or sets the PrintPageSettings property.
        /// </summary>
        public static string PrintPageSettings
        {
            get
            {
                // Null means no saved page setup; the text is neither parsed nor checked here, so
                // its format is whatever the code that stores it writes.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrintPageSettings, null);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrintPageSettings, value);
            }
        }

        #endregion
    }
}
