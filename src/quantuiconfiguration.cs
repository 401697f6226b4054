/*
 * Exposes user display settings for a sample data pane and local scripting settings as static
 * properties, plus a trace switch for this configuration code. SampleDataConfiguration reads and
 * writes each value through UIConfiguration under one group and section, passing a fallback
 * default on every read. Color lists are the exception: they are read straight from the user
 * AppConfiguration as one ';'-separated string and converted with the invariant culture.
 * ScriptConfiguration only reads, from the local AppConfiguration, and substitutes a literal
 * fallback when a key is absent or no configuration is returned. No instances exist; all state
 * lives in the configuration stores.
 */
using System;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.Common.Config;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration {
   /// <summary>
   /// The UI configurations for the MS-Quant Sample Data Pane.
   /// </summary>
   public sealed class SampleDataConfiguration {
      /// <summary>
      /// Every key in SampleDataConfiguration is stored under this group and section, so renaming
      /// either moves all of its settings to a new location and values saved earlier are no longer
      /// found.
      /// </summary>
      private const string GroupName = "UI";
      private const string SectionName = "SampleInformationPane";

      /// <summary>
      /// The private constructor blocks instantiation; the class is only a set of static accessors.
      /// </summary>
      private SampleDataConfiguration() {
      }

      /// <summary>
      /// Each Default* property supplies the fallback for its stored counterpart; this one defers
      /// to the shared graphics default, so a change there changes the pane's default too.
      /// </summary>
      static public System.Drawing.Color DefaultBackColor {
         get {
            return UIConfiguration.GraphicsDefaultBackColor;
         }
      }
      /// <summary>
      /// The getter passes DefaultBackColor as the fallback to GetUserValue, and the setter writes
      /// under the same key; most settings below repeat this read/write pair with their own key.
      /// </summary>
      static public System.Drawing.Color BackColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BackColor,
               DefaultBackColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BackColor, value);
         }
      }
      static public System.Drawing.Color DefaultForeColor {
         get {
            return UIConfiguration.GraphicsDefaultForeColor;
         }
      }
      static public System.Drawing.Color ForeColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ForeColor,
               DefaultForeColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ForeColor, value);
         }
      }
      static public bool DefaultGridlinesVisible {
         get {
            return UIConfiguration.GraphicsDefaultGridlinesVisible;
         }
      }
      static public bool GridlinesVisible {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GridlinesVisible,
               DefaultGridlinesVisible);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.GridlinesVisible, value);
         }
      }
      static public System.Drawing.Color DefaultGridlinesColor {
         get {
            return UIConfiguration.GraphicsDefaultGridlinesColor;
         }
      }
      static public System.Drawing.Color GridlinesColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GridlinesColor,
               DefaultGridlinesColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.GridlinesColor, value);
         }
      }
      /// <summary>
      /// There is no DefaultPaneBorderColor property, so the fallback is fetched inline from
      /// UIConfiguration on every read.
      /// </summary>
      static public System.Drawing.Color PaneBorderColor {
         get {
            System.Drawing.Color defaultValue = UIConfiguration.GraphicsPaneBorderColor;
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderColor,
               defaultValue);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderColor, value);
         }
      }
      static public int PaneBorderWidth {
         get {
            int defaultValue = UIConfiguration.GraphicsPaneBorderWidth;
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth,
               defaultValue);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth, value);
         }
      }
      static public System.Drawing.Color SelectedPaneBorderColor {
         get {
            System.Drawing.Color defaultValue = UIConfiguration.GraphicsSelectedPaneBorderColor;
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SelectedPaneBorderColor,
               defaultValue);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SelectedPaneBorderColor, value);
         }
      }
      /// <summary>
      /// Unlike the border width, this default is a fixed literal in this class rather than a
      /// shared graphics default.
      /// </summary>
      static public int DefaultPrecursorSize {
         get {
            return 4;
         }
      }
      static public int PrecursorSize {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrecursorSize,
               DefaultPrecursorSize);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrecursorSize, value);
         }
      }
      static public System.Drawing.Color DefaultPrecursorColor {
         get {
            return System.Drawing.Color.Blue;
         }
      }
      static public System.Drawing.Color PrecursorColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrecursorColor,
               DefaultPrecursorColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrecursorColor, value);
         }
      }
      static public bool DefaultPrecursorFill {
         get {
            return true;
         }
      }
      static public bool PrecursorFill {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrecursorFill,
               DefaultPrecursorFill);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrecursorFill, value);
         }
      }
      static public System.Drawing.Color DefaultCompoundCurveColor {
         get {
            return System.Drawing.Color.Green;
         }
      }
      static public System.Drawing.Color CompoundCurveColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.CompoundCurveColor,
               DefaultCompoundCurveColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.CompoundCurveColor, value);
         }
      }
      /// <summary>
      /// The fallback Blue is written inline, so no Default* property exposes it to callers that
      /// want to reset the value.
      /// </summary>
      static public System.Drawing.Color SelectedMassMarkerColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SelectedMassMarkerColor,
               System.Drawing.Color.Blue);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SelectedMassMarkerColor, value);
         }
      }
      /// <summary>
      /// SystemColors.Highlight follows the operating system's color scheme at the time of the
      /// read, so this default can differ between machines or sessions.
      /// </summary>
      static public System.Drawing.Color SelectedTimeRangeMarkerColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SelectedTimeRangeMarkerColor,
               System.Drawing.SystemColors.Highlight);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SelectedTimeRangeMarkerColor, value);
         }
      }
      /// <summary>
      /// A new array is built on each call, so a caller that edits the returned array does not
      /// change what later callers get.
      /// </summary>
      static public System.Drawing.Color[] DefaultSignalColors {
         get {
            return new System.Drawing.Color[] {
               System.Drawing.Color.DarkSlateBlue,
               System.Drawing.Color.Purple,
               System.Drawing.Color.Teal,
               System.Drawing.Color.Tomato,
               System.Drawing.Color.DarkKhaki,
               System.Drawing.Color.Brown
            };
         }
      }
      /// <summary>
      /// Bypasses GetUserValue and reads the raw string itself; a null configuration or a missing
      /// key leaves colorStrings null, so the defaults are returned. A stored "Red;Blue" splits
      /// into two entries and yields {Red, Blue}.
      /// </summary>
      static public System.Drawing.Color[] SignalColors {
         get {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            string colorsString = config?.GetString(GroupName, SectionName, SettingName.SignalColors);
            string[] colorStrings = colorsString?.Split(';');
            if (colorStrings != null && 0 < colorStrings.Length) {
               var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Color));
               var colors = new System.Collections.Generic.List<System.Drawing.Color>();
               for (int ordinal = 0; ordinal < colorStrings.Length; ordinal++) {
                  // ConvertFromInvariantString throws on an entry it cannot parse, and nothing
                  // here catches it, so such a stored value makes the getter throw instead of
                  // falling back to the defaults.
                  colors.Add((System.Drawing.Color)(converter.ConvertFromInvariantString(colorStrings[ordinal])));
               }
               return colors.ToArray();
            } else
               return DefaultSignalColors;
         }
         // A null value skips serialization and stores null; otherwise the colors are joined in
         // order with ';', so {Red, Blue} is stored as "Red;Blue".
         set {
            string colorsString = null;
            if (value != null && !Object.ReferenceEquals(value, DefaultCompoundColors)) {
               var converter = new System.Drawing.ColorConverter();
               var builder = new System.Text.StringBuilder();
               for (int ordinal = 0; ordinal < value.Length; ordinal++) {
                  // The separator is added before every entry except the first, so no leading or
                  // trailing ';' is written.
                  if (0 < builder.Length)
                     builder.Append(';');
                  // The invariant culture makes the stored text read back the same under any UI
                  // culture; a color without a known name, such as Color.FromArgb(10, 20, 30),
                  // becomes "10, 20, 30", which uses commas and leaves ';' free as the entry
                  // separator.
                  builder.Append(converter.ConvertToInvariantString(value[ordinal]));
               }
               colorsString = builder.ToString();
            }
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SignalColors, colorsString);
         }
      }
      /// <summary>
      /// Deconvolution components share the compound palette; a new array is returned on each call
      /// because DefaultCompoundColors builds one.
      /// </summary>
      static public System.Drawing.Color[] DefaultDeconvolutionComponentColors {
         get {
            return DefaultCompoundColors;
         }
      }
      /// <summary>
      /// Uses the same ';'-separated invariant format and parsing as SignalColors, only under its
      /// own key and with its own fallback.
      /// </summary>
      static public System.Drawing.Color[] DeconvolutionComponentColors {
         get {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            string colorsString = config?.GetString(GroupName, SectionName, SettingName.DeconvolutionComponentColors);
            string[] colorStrings = colorsString?.Split(';');
            if (colorStrings != null && 0 < colorStrings.Length) {
               var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Color));
               var colors = new System.Collections.Generic.List<System.Drawing.Color>();
               for (int ordinal = 0; ordinal < colorStrings.Length; ordinal++) {
                  colors.Add((System.Drawing.Color)(converter.ConvertFromInvariantString(colorStrings[ordinal])));
               }
               return colors.ToArray();
            } else
               return DefaultDeconvolutionComponentColors;
         }
         set {
            string colorsString = null;
            if (value != null && !Object.ReferenceEquals(value, DefaultCompoundColors)) {
               var converter = new System.Drawing.ColorConverter();
               var builder = new System.Text.StringBuilder();
               for (int ordinal = 0; ordinal < value.Length; ordinal++) {
                  if (0 < builder.Length)
                     builder.Append(';');
                  builder.Append(converter.ConvertToInvariantString(value[ordinal]));
               }
               colorsString = builder.ToString();
            }
            // Stores null when no value was serialized, as the other color-list setters do.
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.DeconvolutionComponentColors, colorsString);
         }
      }
      /// <summary>
      /// The landscape fallback is the literal true, written inline.
      /// </summary>
      static public bool PrintLandscape {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrintLandscape, true);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrintLandscape, value);
         }
      }
      /// <summary>
      /// The page settings are kept as one opaque string; when nothing is stored the null fallback
      /// is returned, so callers must handle null.
      /// </summary>
      static public string PrintPageSettings {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrintPageSettings, null);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrintPageSettings, value);
         }
      }
      /// <summary>
      /// Six compound colors, built into a new array on each call, so editing the result leaves
      /// later defaults unchanged.
      /// </summary>
      static public System.Drawing.Color[] DefaultCompoundColors {
         get {
            return new System.Drawing.Color[] {
               System.Drawing.Color.Red,
               System.Drawing.Color.Blue,
               System.Drawing.Color.DarkGreen,
               System.Drawing.Color.Olive,
               System.Drawing.Color.Brown,
               System.Drawing.Color.Teal
            };
         }
      }
      /// <summary>
      /// Reads and writes the same ';'-separated invariant format as SignalColors; the stored order
      /// is the order returned.
      /// </summary>
      static public System.Drawing.Color[] CompoundColors {
         get {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            string colorsString = config?.GetString(GroupName, SectionName, SettingName.CompoundColors);
            string[] colorStrings = colorsString?.Split(';');
            if (colorStrings != null && 0 < colorStrings.Length) {
               var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Color));
               var colors = new System.Collections.Generic.List<System.Drawing.Color>();
               for (int ordinal = 0; ordinal < colorStrings.Length; ordinal++) {
                  colors.Add((System.Drawing.Color)(converter.ConvertFromInvariantString(colorStrings[ordinal])));
               }
               return colors.ToArray();
            } else
               return DefaultCompoundColors;
         }
         set {
            string colorsString = null;
            if (value != null && !Object.ReferenceEquals(value, DefaultCompoundColors)) {
               var converter = new System.Drawing.ColorConverter();
               var builder = new System.Text.StringBuilder();
               for (int ordinal = 0; ordinal < value.Length; ordinal++) {
                  if (0 < builder.Length)
                     builder.Append(';');
                  builder.Append(converter.ConvertToInvariantString(value[ordinal]));
               }
               colorsString = builder.ToString();
            }
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.CompoundColors, colorsString);
         }
      }
      /// <summary>
      /// The total ion chromatogram trace is shown by default.
      /// </summary>
      static public bool DefaultShowTic {
         get {
            return true;
         }
      }
      static public bool ShowTic {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowTic,
               DefaultShowTic);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowTic, value);
         }
      }
      /// <summary>
      /// Follows DefaultForeColor, the shared graphics default, not the user's stored ForeColor, so
      /// changing ForeColor leaves this fallback unchanged.
      /// </summary>
      static public System.Drawing.Color DefaultTicColor {
         get {
            return DefaultForeColor;
         }
      }
      static public System.Drawing.Color TicColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.TicColor,
               DefaultTicColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.TicColor, value);
         }
      }
      /// <summary>
      /// Like the TIC color, this falls back to the graphics default foreground color and ignores
      /// the stored ForeColor.
      /// </summary>
      static public System.Drawing.Color DefaultSpectrumColor {
         get {
            return DefaultForeColor;
         }
      }
      static public System.Drawing.Color SpectrumColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SpectrumColor,
               DefaultSpectrumColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SpectrumColor, value);
         }
      }
      static public bool DefaultShowTargetCompound {
         get {
            return true;
         }
      }
      static public bool ShowTargetCompound {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowTargetCompound,
               DefaultShowTargetCompound);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowTargetCompound, value);
         }
      }
      /// <summary>
      /// Overlaying target compounds is off unless the user turns it on.
      /// </summary>
      static public bool DefaultOverlayTargetCompounds {
         get {
            return false;
         }
      }
      static public bool OverlayTargetCompounds {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OverlayTargetCompounds,
               DefaultOverlayTargetCompounds);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OverlayTargetCompounds, value);
         }
      }
      /// <summary>
      /// Overlaying ISTD compounds is likewise off by default.
      /// </summary>
      static public bool DefaultOverlayISTDCompounds {
         get {
            return false;
         }
      }
      static public bool OverlayISTDCompounds {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OverlayISTDCompounds,
               DefaultOverlayISTDCompounds);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OverlayISTDCompounds, value);
         }
      }
      /// <summary>
      /// The false fallback is inline, so there is no DefaultNormalize property.
      /// </summary>
      static public bool Normalize {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.Normalize, false);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.Normalize, value);
         }
      }
      /// <summary>
      /// Both time segment border defaults come from the shared UIConfiguration graphics defaults.
      /// </summary>
      static public System.Drawing.Color DefaultTimeSegmentBorderColor {
         get {
            return UIConfiguration.GraphicsDefaultTimeSegmentBorderColor;
         }
      }
      static public System.Drawing.Color TimeSegmentBorderColor {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.TimeSegmentBorderColor, 
               DefaultTimeSegmentBorderColor);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.TimeSegmentBorderColor, value);
         }
      }
      static public bool DefaultShowTimeSegmentBorder {
         get {
            return UIConfiguration.GraphicsDefaultShowTimeSegmentBorder;
         }
      }
      static public bool ShowTimeSegmentBorder {
         get {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowTimeSegmentBorder, 
               DefaultShowTimeSegmentBorder);
         }
         set {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowTimeSegmentBorder, value);
         }
      }

      /// <summary>
      /// Key names under the pane's section; the stored values are found by these exact strings, so
      /// changing one loses what users saved earlier.
      /// </summary>
      private class SettingName {
         internal const string BackColor = "BackColor";
         internal const string ForeColor = "ForeColor";
         internal const string GridlinesVisible = "GridlinesVisible";
         internal const string GridlinesColor = "GridlinesColor";
         internal const string PaneBorderWidth = "PaneBorderWidth";
         internal const string PaneBorderColor = "PaneBorderColor";
         internal const string SelectedPaneBorderColor = "SelectedPaneBorderColor";
         internal const string PrecursorSize = "PrecursorSize";
         internal const string PrecursorColor = "PrecursorColor";
         internal const string PrecursorFill = "PrecursorFill";
         internal const string CompoundCurveColor = "CompoundCurveColor";
         internal const string SelectedMassMarkerColor = "SelectedMassMarkerColor";
         internal const string SelectedTimeRangeMarkerColor = "SelectedTimeRangeMarkerColor";
         internal const string DeconvolutionComponentColors = "DeconvolutionComponentColors";
         internal const string SignalColors = "SignalColors";
         internal const string CompoundColors = "CompoundColors";
         internal const string PrintLandscape = "PrintLandscape";
         internal const string PrintPageSettings = "PrintPageSettings";
         internal const string ShowTic = "ShowTic";
         internal const string TicColor = "TicColor";
         internal const string SpectrumColor = "SpectrumColor";
         internal const string ShowTargetCompound = "ShowTargetCompound";
         internal const string Normalize = "Normalize";
         internal const string OverlayTargetCompounds = "OverlayTargetCompounds";
         internal const string OverlayISTDCompounds = "OverlayISTDCompounds";
         internal const string TimeSegmentBorderColor = "TimeSegmentBorderColor";
         internal const string ShowTimeSegmentBorder = "ShowTimeSegmentBorder";

         private SettingName() {
         }
      }
   }

   /// <summary>
   /// The configurations for the MS Quantitative Analysis scripting.
   /// </summary>
   public sealed class ScriptConfiguration {
      /// <summary>
      /// Script settings are read by section and key only, with no group, from the local
      /// configuration rather than the user configuration, and no setters exist.
      /// </summary>
      private const string CommandLogSectionName = "CommandLog";
      private const string ScriptSectionName = "Script";

      private ScriptConfiguration() {
      }

      /// <summary>
      /// Only the exact, case-sensitive text "on" enables the command log; "On", "true", a missing
      /// key or a null configuration all yield false.
      /// </summary>
      static public bool CommandLogSwitch {
         get {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            string value = config?.GetString(CommandLogSectionName, SettingName.Switch);
            return (value == null) ? false : (value == "on");
         }
      }

      /// <summary>
      /// With no stored value the command log language is "CSharp".
      /// </summary>
      static public string CommandLogLanguage {
         get {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            string value = config?.GetString(CommandLogSectionName, SettingName.Language);
            return (value == null) ? "CSharp" : value;
         }
      }

      /// <summary>
      /// The fallback "quantcommand.log" is a bare file name, returned as is with no directory
      /// added.
      /// </summary>
      static public string CommandLogFilePath {
         get {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            string value = config?.GetString(CommandLogSectionName, SettingName.FilePath);
            return (value == null) ? "quantcommand.log" : value;
         }
      }

      /// <summary>
      /// The fallback "../scripts/quant" is a relative path returned unchanged; any stored value
      /// replaces it as written.
      /// </summary>
      static public string ScriptFolder {
         get {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            string value = config?.GetString(ScriptSectionName, SettingName.ScriptFolder);
            return (value != null) ? value : "../scripts/quant";
         }
      }

      /// <summary>
      /// Keys used inside the CommandLog and Script sections.
      /// </summary>
      private class SettingName {
         internal const string Switch = "Switch";
         internal const string Language = "Language";
         internal const string FilePath = "FilePath";
         internal const string ScriptFolder = "ScriptFolder";

         private SettingName() {
         }
      }
   }

   /// <summary>
   /// Static wrappers over one trace switch, so trace checks in this configuration code share one
   /// level setting.
   /// </summary>
   internal sealed class ts {
      /// <summary>
      /// A TraceSwitch takes its level from the application's diagnostics configuration under the
      /// name "QuantUIConfiguration", read once when this static field is initialized.
      /// </summary>
      private static TraceSwitch _ts =
                  new TraceSwitch("QuantUIConfiguration", "QuantUIConfiguration trace switch");

      private ts() {
      }

      /// <summary>
      /// True when the switch level is Error or higher; TraceWarning needs Warning or higher, so
      /// Error alone enables only this one.
      /// </summary>
      internal static bool TraceError {
         get { return _ts.TraceError; }
      }
      internal static bool TraceWarning {
         get { return _ts.TraceWarning; }
      }
   }

}
