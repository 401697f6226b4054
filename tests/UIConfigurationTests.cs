/*
 * Checks UIConfiguration's typed user and local values, recent batches, last folders, styles,
 * graphics, export and print settings, pen creation and the copying of sections to another file.
 * Each test writes through the user store set up by UserStoreTest and reads back, some reopening
 * the saved file with OpenFile to see what reached disk. Some expectations depend on values
 * already present in that store, such as the EarlierRun section, or in the program's configuration
 * file, such as the script settings.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Xunit;

namespace QuantUIConfiguration.Tests
{
    public class UIConfigurationTests : UserStoreTest
    {
        /// <summary>
        /// The section the typed-value tests write to.
        /// </summary>
        private const string Section = "TypedValues";

        [Fact]
        public void TypedUserValuesAreSavedToTheUserFileAndReadBack()
        {
            // EarlierRun holds a value saved before this test writes anything.
            Assert.Equal("kept", UIConfiguration.GetUserValue("UI", "EarlierRun", "Text", "none"));
            UIConfiguration.SetUserValue("UI", Section, "Text", "hello");
            UIConfiguration.SetUserValue("UI", Section, "Flag", true);
            UIConfiguration.SetUserValue("UI", Section, "Count", 42);
            UIConfiguration.SetUserValue("UI", Section, "Small", (short)-7);
            UIConfiguration.SetUserValue("UI", Section, "Ratio", 0.25);
            UIConfiguration.SetUserValue("UI", Section, "Colour", Color.FromArgb(10, 20, 30));
            // Enums have their own setter and getter, the getter also taking the enum type.
            UIConfiguration.SetUserEnumValue("UI", Section, "Instrument", InstrumentType.MSMS);

            Assert.Equal("hello", UIConfiguration.GetUserValue("UI", Section, "Text", "none"));
            Assert.True(UIConfiguration.GetUserValue("UI", Section, "Flag", false));
            Assert.Equal(42, UIConfiguration.GetUserValue("UI", Section, "Count", 0));
            Assert.Equal((short)-7, UIConfiguration.GetUserValue("UI", Section, "Small", (short)0));
            Assert.Equal(0.25, UIConfiguration.GetUserValue("UI", Section, "Ratio", 1.0));
            // Colours are compared with ToArgb, because Color.Equals also checks whether a colour
            // is named.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), UIConfiguration.GetUserValue("UI", Section, "Colour", Color.Empty).ToArgb());
            Assert.Equal(InstrumentType.MSMS, UIConfiguration.GetUserEnumValue("UI", Section, "Instrument", typeof(InstrumentType), InstrumentType.Any));

            // The next run opens the saved file anew.
            var saved = OpenFile(UserConfigFile).GetSectionGroup("UI").Sections;
            // The int is saved as its plain text 42 and the enum by its name, not its number.
            Assert.Equal("42", ((AppSettingsSection)saved.Get(Section)).Settings["Count"].Value);
            Assert.Equal("MSMS", ((AppSettingsSection)saved.Get(Section)).Settings["Instrument"].Value);
            // A section that this run read but did not change keeps what the earlier run saved.
            Assert.Equal("kept", ((AppSettingsSection)saved.Get("EarlierRun")).Settings["Text"].Value);
        }

        [Fact]
        public void MissingOrUnreadableUserValuesGiveTheRules()
        {
            // A missing key gives the default for every type.
            Assert.Equal("none", UIConfiguration.GetUserValue("UI", Section, "Missing", "none"));
            Assert.True(UIConfiguration.GetUserValue("UI", Section, "Missing", true));

            UIConfiguration.SetUserValue("UI", Section, "Odd", "True");
            // The bool read of the stored text True gives false here, not its default, while the
            // int, short, double and enum reads of the same text fall back to their defaults.
            Assert.False(UIConfiguration.GetUserValue("UI", Section, "Odd", true));
            Assert.Equal(5, UIConfiguration.GetUserValue("UI", Section, "Odd", 5));
            Assert.Equal((short)5, UIConfiguration.GetUserValue("UI", Section, "Odd", (short)5));
            Assert.Equal(1.5, UIConfiguration.GetUserValue("UI", Section, "Odd", 1.5));
            Assert.Equal(InstrumentType.Any, UIConfiguration.GetUserEnumValue("UI", Section, "Odd", typeof(InstrumentType), InstrumentType.Any));

            // Enum names are matched without regard to case, so msms gives MSMS.
            UIConfiguration.SetUserValue("UI", Section, "LowerCase", "msms");
            Assert.Equal(InstrumentType.MSMS, UIConfiguration.GetUserEnumValue("UI", Section, "LowerCase", typeof(InstrumentType), InstrumentType.Any));

            UIConfiguration.SetUserValue("UI", Section, "Big", "70000");
            // 70000 is above short.MaxValue, 32767, and the read throws OverflowException instead
            // of falling back to the default as unreadable text does.
            Assert.Throws<OverflowException>(() => UIConfiguration.GetUserValue("UI", Section, "Big", (short)0));
        }

        [Fact]
        public void LocalValuesComeFromTheProgramsConfigurationFile()
        {
            // Local values come from the program's configuration file: ShowStartPage is false
            // there, and a key it lacks gives the default.
            Assert.False(UIConfiguration.GetLocalValue("UI", "General", "ShowStartPage", true));
            Assert.True(UIConfiguration.GetLocalValue("UI", "General", "Missing", true));
            // These properties expect the paths and script settings present in that file.
            Assert.Equal("/opt/qual/QualApp.exe", UIConfiguration.QualAppPath);
            Assert.True(ScriptConfiguration.CommandLogSwitch);
            Assert.Equal("VisualBasic", ScriptConfiguration.CommandLogLanguage);
            Assert.Equal("/tmp/quantcommand.log", ScriptConfiguration.CommandLogFilePath);
            Assert.Equal("/opt/quant/scripts", ScriptConfiguration.ScriptFolder);
        }

        [Fact]
        public void RecentBatchesKeepTheNineNewestWithoutRepeats()
        {
            // Clearing first removes whatever earlier runs left, so the list holds only what this
            // test adds.
            UIConfiguration.ClearRecentBatches();
            // Ten batches, b0 to b9, are added, each going to the front; the list keeps nine, so
            // b0 drops out.
            for (int i = 0; i < 10; i++)
                UIConfiguration.AddRecentBatch("/data", "b" + i + ".batch");
            // The folder /data/sub/.. names /data again, so b5 is the same batch: it moves to the
            // front instead of being added twice, giving b5, b9, b8, b7, b6, b4, b3, b2, b1.
            UIConfiguration.AddRecentBatch("/data/sub/..", "b5.batch");

            string[] batches = UIConfiguration.GetRecentBatches();
            Assert.Equal(new[] { "b5", "b9", "b8", "b7", "b6", "b4", "b3", "b2", "b1" },
                batches.Select(Path.GetFileNameWithoutExtension));
            // The stored entry is the normalised folder joined with the file name.
            Assert.Equal("/data/b5.batch", batches[0]);

            // Removal takes the same folder and file pair and keeps the order of the rest.
            UIConfiguration.RemoveRecentBatch("/data", "b7.batch");
            Assert.Equal(new[] { "b5", "b9", "b8", "b6", "b4", "b3", "b2", "b1" },
                UIConfiguration.GetRecentBatches().Select(Path.GetFileNameWithoutExtension));

            UIConfiguration.ClearRecentBatches();
            Assert.Empty(UIConfiguration.GetRecentBatches());
        }

        [Fact]
        public void LastUsedFoldersAreStoredApart()
        {
            UIConfiguration.LastBatchFolder = "/f/batch";
            UIConfiguration.LastMethodFolder = "/f/method";
            UIConfiguration.LastFileFolder = "/f/file";
            UIConfiguration.LastSampleFolder = "/f/sample";
            UIConfiguration.LastLibraryPath = "/f/library.db";
            UIConfiguration.LastReportTemplateFolder = "/f/templates";
            UIConfiguration.LastReportGraphicsSettingsFolder = "/f/graphics";
            UIConfiguration.ExportGraphicsLastFolder = "/f/export";

            // Eight distinct values read back in the same order, so no two of these properties
            // share a key.
            Assert.Equal(
                new[] { "/f/batch", "/f/method", "/f/file", "/f/sample", "/f/library.db", "/f/templates", "/f/graphics", "/f/export" },
                new[] { UIConfiguration.LastBatchFolder, UIConfiguration.LastMethodFolder, UIConfiguration.LastFileFolder,
                    UIConfiguration.LastSampleFolder, UIConfiguration.LastLibraryPath, UIConfiguration.LastReportTemplateFolder,
                    UIConfiguration.LastReportGraphicsSettingsFolder, UIConfiguration.ExportGraphicsLastFolder });
        }

        [Fact]
        public void StylesToolbarsDockingAndSortAreKept()
        {
            UIConfiguration.ToolbarStyle = "Office2007";
            UIConfiguration.ToolbarCustomize = true;
            UIConfiguration.DockAllowFlexDocking = true;
            UIConfiguration.DockShowPinButton = true;
            UIConfiguration.CompoundSortType = "ByRetentionTime";
            // Dock and navigator styles are plain user values in the Styles section of
            // UIConfiguration.GroupName under dotted keys, and the matching properties read those
            // keys.
            UIConfiguration.SetUserValue(UIConfiguration.GroupName, "Styles", "Dock.WindowStyle", "Flat");
            UIConfiguration.SetUserValue(UIConfiguration.GroupName, "Styles", "NavigatorPane.Style", "Tree");
            UIConfiguration.SetUserValue(UIConfiguration.GroupName, "Styles", "NavigatorPane.ViewStyle", "List");
            // Toolbar visibility is keyed by pane and toolbar: hiding Main on the Worktable leaves
            // CalCurve's Main at the default passed in.
            UIConfiguration.SetToolbarVisible("Worktable", "Main", false);

            Assert.Equal("Office2007", UIConfiguration.ToolbarStyle);
            Assert.True(UIConfiguration.ToolbarCustomize && UIConfiguration.DockAllowFlexDocking && UIConfiguration.DockShowPinButton);
            Assert.Equal("ByRetentionTime", UIConfiguration.CompoundSortType);
            Assert.Equal(new[] { "Flat", "Tree", "List" },
                new[] { UIConfiguration.DockWindowStyle, UIConfiguration.NavigatorPaneStyle, UIConfiguration.NavigatorPaneViewStyle });
            Assert.False(UIConfiguration.GetToolbarVisible("Worktable", "Main", true));
            Assert.True(UIConfiguration.GetToolbarVisible("CalCurve", "Main", true));
        }

        [Fact]
        public void GraphicsColoursFallBackToDefaultsUntilSet()
        {
            // Until set, the selected pane border follows SystemColors.Highlight and the precursor
            // size is 4; these hold only while the user store has none of these keys.
            Assert.Equal(SystemColors.Highlight, UIConfiguration.GraphicsSelectedPaneBorderColor);
            Assert.Equal(4, UIConfiguration.GraphicsPrecursorSize);

            UIConfiguration.GraphicsBackColor = Color.Black;
            UIConfiguration.GraphicsForeColor = Color.Yellow;
            UIConfiguration.GraphicsPlotColor = Color.Green;
            UIConfiguration.GraphicsGridlinesVisible = false;
            UIConfiguration.GraphicsPaneBorderWidth = 3;
            UIConfiguration.GraphicsPaneBorderColor = Color.Red;
            UIConfiguration.GraphicsPrecursorLineColor = Color.Orange;
            UIConfiguration.GraphicsPrecursorFillColor = Color.Purple;

            Assert.Equal(new[] { Color.Black, Color.Yellow, Color.Green, Color.Red, Color.Orange, Color.Purple },
                new[] { UIConfiguration.GraphicsBackColor, UIConfiguration.GraphicsForeColor, UIConfiguration.GraphicsPlotColor,
                    UIConfiguration.GraphicsPaneBorderColor, UIConfiguration.GraphicsPrecursorLineColor, UIConfiguration.GraphicsPrecursorFillColor });
            Assert.False(UIConfiguration.GraphicsGridlinesVisible);
            Assert.Equal(3, UIConfiguration.GraphicsPaneBorderWidth);
        }

        [Fact]
        public void CreatePenSetsTheDashPatternOfEachStyle()
        {
            using (Pen pen = UIConfiguration.CreatePen(Color.Red, DashStyle.DashDot, 2f))
            {
                // DashDot is expected as the pattern 5, 3, 1, 3 with flat caps, keeping the width
                // and colour passed in.
                Assert.Equal(new[] { 5f, 3f, 1f, 3f }, pen.DashPattern);
                Assert.Equal(2f, pen.Width);
                Assert.Equal(Color.Red, pen.Color);
                Assert.Equal(DashCap.Flat, pen.DashCap);
            }
            using (Pen pen = UIConfiguration.CreatePen(Color.Red, DashStyle.Solid, 1f))
                Assert.Equal(DashStyle.Solid, pen.DashStyle);
        }

        [Fact]
        public void ExportSettingsAreKept()
        {
            // EMF is the default image format.
            Assert.Equal(ImageFormat.Emf, UIConfiguration.ExportGraphicsImageFormat);

            UIConfiguration.ExportFileFilterIndex = 3;
            UIConfiguration.ExportFileOpenFile = false;
            UIConfiguration.ExportGraphicsAllPanes = false;
            UIConfiguration.ExportGraphicsFitToPage = true;
            UIConfiguration.ExportGraphicsScale = 0.1f;
            UIConfiguration.ExportGraphicsPageWidth = 8.5f;
            UIConfiguration.ExportGraphicsPageHeight = 11f;
            UIConfiguration.ExportGraphicsImageFormat = ImageFormat.Png;
            UIConfiguration.ExportGraphicsSizeUnits = "Inches";

            Assert.Equal(3, UIConfiguration.ExportFileFilterIndex);
            Assert.False(UIConfiguration.ExportFileOpenFile || UIConfiguration.ExportGraphicsAllPanes);
            Assert.True(UIConfiguration.ExportGraphicsFitToPage);
            // The float values, 0.1 among them, are expected to read back exactly.
            Assert.Equal(new[] { 0.1f, 8.5f, 11f },
                new[] { UIConfiguration.ExportGraphicsScale, UIConfiguration.ExportGraphicsPageWidth, UIConfiguration.ExportGraphicsPageHeight });
            Assert.Equal(ImageFormat.Png, UIConfiguration.ExportGraphicsImageFormat);
            Assert.Equal("Inches", UIConfiguration.ExportGraphicsSizeUnits);

            // An unknown format name falls back to EMF rather than throwing.
            UIConfiguration.SetUserValue(UIConfiguration.GroupName, "Graphics", "ExportGraphicsImageFormat", "NoSuchFormat");
            Assert.Equal(ImageFormat.Emf, UIConfiguration.ExportGraphicsImageFormat);
        }

        [Fact]
        public void PrintMarginsAndWindowPlacementAreKept()
        {
            UIConfiguration.PrintMargins = new[] { 0.5f, 0.75f, 1f, 1.25f };
            // This write has one value instead of four, and the read below still gives the first
            // four, so a list of the wrong length does not replace the margins.
            UIConfiguration.PrintMargins = new[] { 9f };
            UIConfiguration.WindowPosition = new Rectangle(10, 20, 800, 600);
            UIConfiguration.WindowState = FormWindowState.Normal;

            Assert.Equal(new[] { 0.5f, 0.75f, 1f, 1.25f }, UIConfiguration.PrintMargins);
            Assert.Equal(new Rectangle(10, 20, 800, 600), UIConfiguration.WindowPosition);
            Assert.Equal(FormWindowState.Normal, UIConfiguration.WindowState);

            // Text with one unreadable entry gives 0.5 for all four margins, not only the bad one.
            UIConfiguration.SetUserValue(UIConfiguration.GroupName, "General", "PrintMargins", "1,2,x,4");
            UIConfiguration.SetUserValue(UIConfiguration.GroupName, "General", "WindowState", "normal");
            Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0.5f }, UIConfiguration.PrintMargins);
            // Lower-case normal gives Maximized, so unlike GetUserEnumValue the window state is
            // matched with case.
            Assert.Equal(FormWindowState.Maximized, UIConfiguration.WindowState);
        }

        [Fact]
        public void CopyToWritesASectionThatCopyFromReadsBack()
        {
            string path = Path.Combine(UserConfigFolder, "copy.config");
            UIConfiguration.SetUserValue("UI", "CopySection", "Kept", "original");

            Configuration target = OpenFile(path);
            // CopyTo puts the section into the other file's Configuration; target.Save then writes
            // it so the later OpenFile can read it.
            UIConfiguration.CopyTo("UI", "CopySection", target);
            target.Save();
            // After the copy the section changes: Kept gets a new value and Other is added.
            UIConfiguration.SetUserValue("UI", "CopySection", "Kept", "changed");
            UIConfiguration.SetUserValue("UI", "CopySection", "Other", "stays");

            // CopyFrom puts Kept back to original but leaves Other, so it merges the copied keys
            // into the section rather than replacing it.
            UIConfiguration.CopyFrom("UI", "CopySection", OpenFile(path));
            Assert.Equal("original", UIConfiguration.GetUserValue("UI", "CopySection", "Kept", null));
            Assert.Equal("stays", UIConfiguration.GetUserValue("UI", "CopySection", "Other", null));

            // A section the source file lacks is expected to change nothing and not throw, while a
            // null target for CopyTo throws ArgumentNullException.
            UIConfiguration.CopyFrom("UI", "NoSuchSection", OpenFile(path));
            Assert.Throws<ArgumentNullException>(() => UIConfiguration.CopyTo("UI", "CopySection", null));
        }
    }
}
