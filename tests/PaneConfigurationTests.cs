/*
 * Checks the settings kept for the Worktable, the method table, the calibration curve,
 * MetricsPlotConfiguration, CompoundAtAGlanceConfiguration and the sample data panes. Most tests
 * read a default, write new values and read them back through the user store set up by
 * UserStoreTest; column lists and editability also depend on settings present when the tests run.
 * Copies to another file go through OpenFile and an explicit Save, and one test switches the
 * current culture and puts it back afterwards.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Xunit;

namespace QuantUIConfiguration.Tests
{
    public class PaneConfigurationTests : UserStoreTest
    {
        [Fact]
        public void WorktableSettingsAreKept()
        {
            // These defaults hold only while the user store has no values for them.
            Assert.True(WorktableConfiguration.SingleCompoundView);
            Assert.Equal(1500, WorktableConfiguration.AutoReviewInterval);

            WorktableConfiguration.TableViewMode = "Flat";
            WorktableConfiguration.SingleCompoundView = false;
            WorktableConfiguration.FixSampleColumns = false;
            // A negative interval is stored and read back as is, with no clamping.
            WorktableConfiguration.AutoReviewInterval = -1;
            WorktableConfiguration.OutlierBackColorHigh = Color.Gold;
            WorktableConfiguration.QuantErrorBackColor = Color.Khaki;
            WorktableConfiguration.GroupSeparatorWidth = 2;
            // Outlier flags are kept per column: turning Area off leaves Response at true.
            WorktableConfiguration.SetOutlierEnabled("Area", false);

            Assert.Equal("Flat", WorktableConfiguration.TableViewMode);
            Assert.False(WorktableConfiguration.SingleCompoundView || WorktableConfiguration.FixSampleColumns);
            Assert.Equal(-1, WorktableConfiguration.AutoReviewInterval);
            Assert.Equal(Color.Gold, WorktableConfiguration.OutlierBackColorHigh);
            Assert.Equal(Color.Khaki, WorktableConfiguration.QuantErrorBackColor);
            Assert.Equal(2, WorktableConfiguration.GroupSeparatorWidth);
            Assert.False(WorktableConfiguration.GetOutlierEnabled("Area"));
            Assert.True(WorktableConfiguration.GetOutlierEnabled("Response"));
        }

        [Fact]
        public void ColumnsAreEditableOnlyByLocalSetting()
        {
            // Editability is per relation and column: Comment is editable for TargetCompound but
            // not for Sample, and Sample's Type is expected not editable.
            Assert.True(WorktableConfiguration.IsColumnEditable("Sample", "Name"));
            Assert.True(WorktableConfiguration.IsColumnEditable("TargetCompound", "Comment"));
            Assert.False(WorktableConfiguration.IsColumnEditable("Sample", "Comment"));
            Assert.False(WorktableConfiguration.IsColumnEditable("Sample", "Type"));
        }

        [Fact]
        public void MethodTableSettingsAreKept()
        {
            // With nothing stored, the Genie defaults are 18, 0.020 and 1.0, with both flags off.
            Assert.Equal(18.0, MethodTableConfiguration.GenieIntegratorDefaultThreshold);
            Assert.Equal(0.020, MethodTableConfiguration.GenieIntegratorDefaultPeakWidth);
            Assert.Equal(1.0, MethodTableConfiguration.GenieIntegratorDefaultAreaReject);
            Assert.False(MethodTableConfiguration.GenieIntegratorDefaultShoulderDetection || MethodTableConfiguration.GenieIntegratorDefaultUseDataScaleFactor);
            // The default units, in this order; only the Genie integrator is offered.
            Assert.Equal(new[] { "μg/mL", "ng/mL", "μM", "ng/μL", "μg/μL" }, MethodTableConfiguration.GetConcentrationUnits());
            Assert.Equal(new[] { IntegratorType.Genie }, MethodTableConfiguration.GetVisibleIntegrators());

            MethodTableConfiguration.GroupByTimeSegment = true;
            MethodTableConfiguration.AssistantWidthRatio = 0.5;
            MethodTableConfiguration.ShowAssistantPane = true;
            // Concentration units are one comma-separated text under the UI group and the method
            // table section; writing it directly shows mg/L,ppm split into two entries that
            // replace the default list.
            UIConfiguration.SetUserValue("UI", MethodTableConfiguration.SectionName, "ConcentrationUnits", "mg/L,ppm");

            Assert.True(MethodTableConfiguration.GroupByTimeSegment && MethodTableConfiguration.ShowAssistantPane);
            Assert.Equal(0.5, MethodTableConfiguration.AssistantWidthRatio);
            Assert.Equal(new[] { "mg/L", "ppm" }, MethodTableConfiguration.GetConcentrationUnits());
        }

        [Fact]
        public void TaskColumnsComeFromUserThenLocalSettingsThenTheEmbeddedList()
        {
            MethodEditTaskMode cal = MethodEditTaskMode.Calibration;
            // For the Calibration task the defaults differ by instrument: MS shows Level and
            // Concentration, MSMS RetentionTime and CollisionEnergy.
            Assert.Equal(new[] { "CompoundName", "Level", "Concentration" },
                MethodTableConfiguration.GetDefaultVisibleColumns("TargetCompound", cal, InstrumentType.MS));
            Assert.Equal(new[] { "CompoundName", "RetentionTime", "CollisionEnergy" },
                MethodTableConfiguration.GetDefaultVisibleColumns("TargetCompound", cal, InstrumentType.MSMS));
            // Marked columns are a separate list, here the first two of the MS defaults.
            Assert.Equal(new[] { "CompoundName", "Level" }, MethodTableConfiguration.GetMarkedColumns("TargetCompound", cal, InstrumentType.MS));
            // Table visibility is per relation, task and instrument: TargetCompound is shown for
            // MS but not MSMS, and Qualifier is hidden on MS.
            Assert.True(MethodTableConfiguration.GetTableVisible("TargetCompound", cal, InstrumentType.MS));
            Assert.False(MethodTableConfiguration.GetTableVisible("TargetCompound", cal, InstrumentType.MSMS));
            Assert.False(MethodTableConfiguration.GetTableVisible("Qualifier", cal, InstrumentType.MS));

            // Local settings for the Compounds task, the visible columns for MS only.
            MethodEditTaskMode compounds = MethodEditTaskMode.Compounds;
            // MS takes its columns from the Compounds task settings, while GPC falls back to
            // another list that holds RetentionTime instead of Transition.
            Assert.Equal(new[] { "CompoundName", "Transition" },
                MethodTableConfiguration.GetDefaultVisibleColumns("TargetCompound", compounds, InstrumentType.MS));
            Assert.Equal(new[] { "CompoundName", "RetentionTime" },
                MethodTableConfiguration.GetDefaultVisibleColumns("TargetCompound", compounds, InstrumentType.GPC));
            // For GPC, Transition is marked although the visible list does not contain it, so
            // marked and visible columns are looked up apart.
            Assert.Equal(new[] { "Transition" }, MethodTableConfiguration.GetMarkedColumns("TargetCompound", compounds, InstrumentType.GPC));
            Assert.True(MethodTableConfiguration.GetTableVisible("TargetCompound", compounds, InstrumentType.GPC));

            // The user's own choice, per outlier column, and null brings the defaults back.
            MethodTableConfiguration.SetVisibleColumns("TargetCompound", cal, OutlierColumns.Area, InstrumentType.MS, new[] { "X", "Y" });
            Assert.Equal(new[] { "X", "Y" }, MethodTableConfiguration.GetVisibleColumns("TargetCompound", cal, OutlierColumns.Area, InstrumentType.MS));
            // A null outlier column is a key of its own: it still gives the calibration defaults
            // after a choice was stored for Area.
            Assert.Equal(new[] { "CompoundName", "Level", "Concentration" },
                MethodTableConfiguration.GetVisibleColumns("TargetCompound", cal, null, InstrumentType.MS));
            // Setting null removes the stored choice, so the Area key reads the defaults again
            // rather than an empty list.
            MethodTableConfiguration.SetVisibleColumns("TargetCompound", cal, OutlierColumns.Area, InstrumentType.MS, null);
            Assert.Equal(new[] { "CompoundName", "Level", "Concentration" },
                MethodTableConfiguration.GetVisibleColumns("TargetCompound", cal, OutlierColumns.Area, InstrumentType.MS));
        }

        [Fact]
        public void CalibrationCurveSettingsAreKept()
        {
            // Two choices each are offered for fit type, origin and weighting, in this order; the
            // assistant has no visible columns until set, and PointSize is 4.
            Assert.Equal(new[] { CurveFitType.Linear, CurveFitType.Quadratic }, CalCurveConfiguration.GetAvailableCurveFitTypes());
            Assert.Equal(new[] { CurveFitOrigin.Ignore, CurveFitOrigin.Force }, CalCurveConfiguration.GetAvailableCurveFitOrigins());
            Assert.Equal(new[] { CurveFitWeighting.None, CurveFitWeighting.OneOverX }, CalCurveConfiguration.GetAvailableCurveFitWeightings());
            Assert.Empty(CalCurveConfiguration.GetAssistantVisibleColumns());
            Assert.Equal(4, CalCurveConfiguration.PointSize);

            // Only the assistant line colour is set; the point colour read below is derived from
            // it.
            CalCurveConfiguration.AssistantPointLineColor = Color.Red;
            CalCurveConfiguration.CurveColor = Color.Teal;
            CalCurveConfiguration.ShowQC = false;
            CalCurveConfiguration.XLogScale = true;
            CalCurveConfiguration.PrintLandscape = false;
            CalCurveConfiguration.PrintPageSettings = "Letter";
            CalCurveConfiguration.SetAssistantVisibleColumns(new[] { "Level", "Response" });

            // The point colour is the line colour with alpha 128; ToArgb compares the packed
            // values, since Color equality also tells a named colour from the same ARGB built with
            // FromArgb.
            Assert.Equal(Color.FromArgb(128, Color.Red).ToArgb(), CalCurveConfiguration.AssistantPointColor.ToArgb());
            Assert.Equal(Color.Teal, CalCurveConfiguration.CurveColor);
            // YLogScale is never written here, so it is expected at its default false beside the
            // two written false.
            Assert.False(CalCurveConfiguration.ShowQC || CalCurveConfiguration.YLogScale || CalCurveConfiguration.PrintLandscape);
            Assert.True(CalCurveConfiguration.XLogScale);
            Assert.Equal("Letter", CalCurveConfiguration.PrintPageSettings);
            Assert.Equal(new[] { "Level", "Response" }, CalCurveConfiguration.GetAssistantVisibleColumns());
        }

        [Fact]
        public void CalibrationCurveSettingsCopyToAndFromAnotherFile()
        {
            string path = Path.Combine(UserConfigFolder, "calcurve.config");
            CalCurveConfiguration.ShowCurrentSampleMarker = false;
            var target = OpenFile(path);
            CalCurveConfiguration.CopyTo(target);
            // Save writes the copy to the file, which the second OpenFile below reads back.
            target.Save();

            // The value is flipped before CopyFrom, so the false read afterwards can only come
            // from the copied file.
            CalCurveConfiguration.ShowCurrentSampleMarker = true;
            CalCurveConfiguration.CopyFrom(OpenFile(path));
            Assert.False(CalCurveConfiguration.ShowCurrentSampleMarker);
        }

        [Fact]
        public void MetricsPlotFollowsTheGraphicsSettingsAndOverviewKeepsPrintSettings()
        {
            UIConfiguration.GraphicsGridlinesColor = Color.Silver;
            // MetricsPlotConfiguration reads back the shared graphics gridline colour just set
            // through UIConfiguration.
            Assert.Equal(Color.Silver, MetricsPlotConfiguration.GridlinesColor);
            MetricsPlotConfiguration.PaneBorderWidth = 5;
            Assert.Equal(5, MetricsPlotConfiguration.PaneBorderWidth);

            // By default the overview prints landscape with no page settings; both are then
            // written and read back.
            Assert.True(CompoundAtAGlanceConfiguration.PrintLandscape);
            Assert.Null(CompoundAtAGlanceConfiguration.PrintPageSettings);
            CompoundAtAGlanceConfiguration.PrintLandscape = false;
            CompoundAtAGlanceConfiguration.PrintPageSettings = "A4";
            Assert.False(CompoundAtAGlanceConfiguration.PrintLandscape);
            Assert.Equal("A4", CompoundAtAGlanceConfiguration.PrintPageSettings);
        }

        [Fact]
        public void SampleDataColourListsAreKeptAndNullBringsTheDefaultsBack()
        {
            // With nothing stored the lists equal the Default arrays, and deconvolution components
            // share the compound defaults.
            Assert.Equal(SampleDataConfiguration.DefaultSignalColors, SampleDataConfiguration.SignalColors);
            Assert.Equal(SampleDataConfiguration.DefaultCompoundColors, SampleDataConfiguration.DeconvolutionComponentColors);

            SampleDataConfiguration.SignalColors = new[] { Color.Red, Color.Blue, Color.Green };
            SampleDataConfiguration.CompoundColors = new[] { Color.Black };
            SampleDataConfiguration.DeconvolutionComponentColors = new[] { Color.Orange, Color.Gray };
            SampleDataConfiguration.PrecursorFill = false;
            SampleDataConfiguration.PrintPageSettings = "A3";

            Assert.Equal(new[] { Color.Red, Color.Blue, Color.Green }, SampleDataConfiguration.SignalColors);
            Assert.Equal(new[] { Color.Black }, SampleDataConfiguration.CompoundColors);
            Assert.Equal(new[] { Color.Orange, Color.Gray }, SampleDataConfiguration.DeconvolutionComponentColors);
            Assert.False(SampleDataConfiguration.PrecursorFill);
            Assert.Equal("A3", SampleDataConfiguration.PrintPageSettings);

            // Writing null removes the stored list, so the default returns.
            SampleDataConfiguration.SignalColors = null;
            Assert.Equal(SampleDataConfiguration.DefaultSignalColors, SampleDataConfiguration.SignalColors);

            // A colour kept as its components reads back whatever the culture's list separator.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The mix of a colour built from components and the named Red checks that each kind
            // reads back as itself, since Assert.Equal on Color also compares whether it is named.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                SampleDataConfiguration.SignalColors = new[] { Color.FromArgb(10, 20, 30), Color.Red };
                Assert.Equal(new[] { Color.FromArgb(10, 20, 30), Color.Red }, SampleDataConfiguration.SignalColors);
            }
            finally
            {
                // Restoring in finally keeps a failed assertion from leaving de-DE in place for
                // later tests on the same thread.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
