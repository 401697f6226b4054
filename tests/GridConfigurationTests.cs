/*
 * Checks how GridConfiguration, and the Worktable and MethodTable configurations beside it, answer
 * for sample and scan types, table and column captions, tooltips, actions, visible and hidden
 * columns, and grid cell style. Captions and hidden flags are only read, and their expected values
 * depend on the settings present when the tests run. Visible columns and cell style are written
 * through the user store set up by UserStoreTest and read back. Unknown names show which lookups
 * fall back to the given name and which give null.
 */
using System.Drawing;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Xunit;

namespace QuantUIConfiguration.Tests
{
    public class GridConfigurationTests : UserStoreTest
    {
        [Fact]
        public void SampleTypesAreListedHiddenAndCaptionedByLocalSettings()
        {
            // Blank is the only listed sample type and also the one reported hidden; an unknown
            // type such as NoSuchType comes back as its own caption rather than null.
            Assert.Equal(new[] { "Blank" }, GridConfiguration.GetSampleTypes());
            Assert.True(GridConfiguration.IsSampleTypeHidden("Blank"));
            Assert.False(GridConfiguration.IsSampleTypeHidden("Sample"));
            Assert.Equal("Solvent blank", GridConfiguration.GetSampleTypeCaption("Blank"));
            Assert.Equal("NoSuchType", GridConfiguration.GetSampleTypeCaption("NoSuchType"));
        }

        [Fact]
        public void ScanTypesDependOnTheInstrumentAndAreCaptionedFromResources()
        {
            // Each instrument gets its own scan types, and Any gives the union in a fixed order:
            // SIM from MS, MRM from MSMS, and ReactionMonitoring, common to both, only once.
            Assert.Equal(new[] { ScanType.SIM, ScanType.ReactionMonitoring }, GridConfiguration.GetScanTypes(InstrumentType.MS));
            Assert.Equal(new[] { ScanType.MRM, ScanType.ReactionMonitoring }, GridConfiguration.GetScanTypes(InstrumentType.MSMS));
            Assert.Equal(new[] { ScanType.SIM, ScanType.MRM, ScanType.ReactionMonitoring }, GridConfiguration.GetScanTypes(InstrumentType.Any));
            // A caption depends on instrument and type: MRM on MSMS has a long caption, while SIM
            // under Any comes back as the bare enum name.
            Assert.Equal("Multiple reaction monitoring", GridConfiguration.GetScanTypeCaption(InstrumentType.MSMS, ScanType.MRM));
            Assert.Equal("SIM", GridConfiguration.GetScanTypeCaption(InstrumentType.Any, ScanType.SIM));
        }

        [Fact]
        public void CaptionsTooltipsAndActionsComeFromLocalSettingsThenResources()
        {
            // An unknown table gives null, unlike an unknown column group at the end of this test,
            // which echoes its name.
            Assert.Equal("Compounds", GridConfiguration.GetTableCaption(MethodTableConfiguration.SectionName, "TargetCompound"));
            Assert.Null(GridConfiguration.GetTableCaption(MethodTableConfiguration.SectionName, "NoSuchTable"));
            Assert.Equal("Name", MethodTableConfiguration.GetColumnCaption("TargetCompound", "CompoundName", InstrumentType.MS));
            // CollisionEnergy is captioned only for MSMS; on MS the column name itself comes back,
            // so a caption can be tied to one instrument.
            Assert.Equal("CE (V)", MethodTableConfiguration.GetColumnCaption("TargetCompound", "CollisionEnergy", InstrumentType.MSMS));
            Assert.Equal("CollisionEnergy", MethodTableConfiguration.GetColumnCaption("TargetCompound", "CollisionEnergy", InstrumentType.MS));
            // Local settings: the pane's own section, then the shared TableSettings section.
            Assert.Equal("Ret. time", WorktableConfiguration.GetColumnCaption("TargetCompound", "RetentionTime", InstrumentType.MS));
            // The same column reads Ret. time in the Worktable but RT in the method table, so the
            // pane's own section comes before the shared one; Level has no pane caption and falls
            // through to Cal. level.
            Assert.Equal("RT", MethodTableConfiguration.GetColumnCaption("TargetCompound", "RetentionTime", InstrumentType.MS));
            Assert.Equal("Cal. level", MethodTableConfiguration.GetColumnCaption("TargetCompound", "Level", InstrumentType.MS));

            // Tooltips follow the same lookup, but a column without one gives null rather than its
            // name.
            Assert.Equal("Name of the compound", WorktableConfiguration.GetColumnTooltipText("TargetCompound", "CompoundName", InstrumentType.MS));
            Assert.Null(MethodTableConfiguration.GetColumnTooltipText("TargetCompound", "Level", InstrumentType.MS));
            // A column action is a name looked up by relation and column; here Sample and DataFile
            // map to OpenDataFile.
            Assert.Equal("OpenDataFile", GridConfiguration.GetColumnAction("Sample", "DataFile"));
            Assert.Equal("Target compounds", GridConfiguration.GetColumnGroupCaption("TargetCompound"));
            Assert.Equal("NoSuchGroup", GridConfiguration.GetColumnGroupCaption("NoSuchGroup"));
        }

        [Fact]
        public void VisibleColumnsAreKeptPerSectionRelationAndViewMode()
        {
            string[] defaults = { "A", "B" };
            // With nothing stored, the caller's defaults come back.
            Assert.Equal(defaults, GridConfiguration.GetVisibleColumns("GridPane", "Sample", defaults));
            GridConfiguration.SetVisibleColumns("GridPane", "Sample", new[] { "Name", "Type" });
            Assert.Equal(new[] { "Name", "Type" }, GridConfiguration.GetVisibleColumns("GridPane", "Sample", defaults));
            // Storing an empty list counts as no choice at all, so the defaults return instead of
            // an empty column set.
            GridConfiguration.SetVisibleColumns("GridPane", "Sample", new string[0]);
            Assert.Equal(defaults, GridConfiguration.GetVisibleColumns("GridPane", "Sample", defaults));

            // The two flags are part of the key: with the first true, both values of the second
            // are kept apart, as Flat1 and Flat2 show.
            WorktableConfiguration.SetVisibleColumns("Compound", true, true, new[] { "Flat1" });
            WorktableConfiguration.SetVisibleColumns("Compound", true, false, new[] { "Flat2" });
            WorktableConfiguration.SetVisibleColumns("Compound", false, true, new[] { "Nested" });
            Assert.Equal(new[] { "Flat1" }, WorktableConfiguration.GetVisibleColumns("Compound", true, true, defaults));
            Assert.Equal(new[] { "Flat2" }, WorktableConfiguration.GetVisibleColumns("Compound", true, false, defaults));
            // With the first flag false the second is not part of the key: Nested, stored with
            // true, is read back with false.
            Assert.Equal(new[] { "Nested" }, WorktableConfiguration.GetVisibleColumns("Compound", false, false, defaults));

            // GridConfiguration given MethodTableConfiguration.SectionName uses the same key as
            // MethodTableConfiguration, so columns set through one read back through the other.
            GridConfiguration.SetVisibleColumns(MethodTableConfiguration.SectionName, "Qualifier", new[] { "Mz" });
            Assert.Equal(new[] { "Mz" }, MethodTableConfiguration.GetVisibleColumns("Qualifier", defaults));
        }

        [Fact]
        public void HiddenColumnsComeFromLocalSettingsThenTheEmbeddedList()
        {
            // Hidden flags are per relation, column and instrument: Height is hidden for
            // TargetCompound but not Qualifier, CollisionEnergy on Qualifier only for MS, and
            // InternalID on Sample for MSMS but not GPC.
            Assert.True(GridConfiguration.IsColumnHidden("Sample", "Comment", InstrumentType.MS));
            Assert.True(GridConfiguration.IsColumnHidden("TargetCompound", "Height", InstrumentType.MS));
            Assert.False(GridConfiguration.IsColumnHidden("Qualifier", "Height", InstrumentType.MS));
            Assert.True(GridConfiguration.IsColumnHidden("Qualifier", "CollisionEnergy", InstrumentType.MS));
            Assert.False(GridConfiguration.IsColumnHidden("Qualifier", "CollisionEnergy", InstrumentType.MSMS));
            Assert.True(GridConfiguration.IsColumnHidden("Sample", "InternalID", InstrumentType.MSMS));
            Assert.False(GridConfiguration.IsColumnHidden("Sample", "InternalID", InstrumentType.GPC));
        }

        [Fact]
        public void CellStyleIsKept()
        {
            // These defaults hold only while the user store has no values for them; the writes
            // below would change them.
            Assert.Equal((short)-1, GridConfiguration.CellPadding);
            Assert.Equal(Color.White, GridConfiguration.ActiveCellHighlightForeColor);

            // Four kinds of value are written, a short, a string and two colours, and each is
            // expected back unchanged.
            GridConfiguration.CellPadding = 2;
            GridConfiguration.HeaderStyle = "Flat";
            GridConfiguration.ActiveCellBackColor = Color.Pink;
            GridConfiguration.ActiveCellHighlightForeColor2 = Color.Navy;

            Assert.Equal((short)2, GridConfiguration.CellPadding);
            Assert.Equal("Flat", GridConfiguration.HeaderStyle);
            Assert.Equal(Color.Pink, GridConfiguration.ActiveCellBackColor);
            Assert.Equal(Color.Navy, GridConfiguration.ActiveCellHighlightForeColor2);
        }
    }
}
