/*
 * Checks the display formats NumberFormats gives per instrument, by numeric column category or by
 * column name, how other settings change them, and how InitCoreLibrary passes them on to
 * PrecisionLibrary. Expected values depend on the formats and settings present when the tests run.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Xunit;

namespace QuantUIConfiguration.Tests
{
    public class NumberFormatsTests : UserStoreTest
    {
        [Fact]
        public void FormatsComeByColumnCategoryAndInstrument()
        {
            Assert.Equal("N0", NumberFormats.GetCategoryNumberFormat(InstrumentType.MS, NumericColumnCategory.Area));
            Assert.Equal("G4", NumberFormats.GetCategoryNumberFormat(InstrumentType.MSMS, NumericColumnCategory.Area));
            // Undefined gives the same Area format as MS, and a column with no format gets R
            // rather than null; Exists, in contrast, reports such a column as absent.
            Assert.Equal("N0", NumberFormats.GetColumnNumberFormat(InstrumentType.Undefined, "Area"));
            Assert.Equal("G4", NumberFormats.GetColumnNumberFormat(InstrumentType.MSMS, "Area"));
            Assert.Equal("R", NumberFormats.GetColumnNumberFormat(InstrumentType.MS, "NoSuchColumn"));
            Assert.True(NumberFormats.Exists(InstrumentType.MS, NumericColumnCategory.Amount));
            Assert.False(NumberFormats.Exists(InstrumentType.MS, "NoSuchColumn"));
        }

        [Fact]
        public void TheFileBesideTheAssemblyAndLocalSettingsOverrideTheEmbeddedFormats()
        {
            // NumberFormats.xml beside the assembly changes the Amount format and adds a column.
            Assert.Equal("F2", NumberFormats.GetCategoryNumberFormat(InstrumentType.Undefined, NumericColumnCategory.Amount));
            // Recovery is expected to read F2 as well, the same as the changed Amount format.
            Assert.Equal("F2", NumberFormats.GetColumnNumberFormat(InstrumentType.Undefined, "Recovery"));
            Assert.Equal("F3", NumberFormats.GetColumnNumberFormat(InstrumentType.Undefined, "FinalConcentration"));
            // Local settings: a column format, and a category format for one instrument.
            Assert.Equal("N1", NumberFormats.GetColumnNumberFormat(InstrumentType.Undefined, "Height"));
            // One column reads N1 under Undefined, G4 on MSMS and F on GPC, so the instrument is
            // part of the lookup even for a named column.
            Assert.Equal("G4", NumberFormats.GetColumnNumberFormat(InstrumentType.MSMS, "Height"));
            Assert.Equal("F", NumberFormats.GetColumnNumberFormat(InstrumentType.GPC, "Height"));
        }

        [Fact]
        public void InitCoreLibrarySetsSignificantDigitsFromTheAreaAndAmountFormats()
        {
            // PrecisionLibrary keeps its state between calls, so order matters here: the MSMS call
            // sets four significant digits for both Int32 and Double counts, which the later MS
            // and GPC calls must leave in place.
            NumberFormats.InitCoreLibrary(InstrumentType.MSMS);
            Assert.Equal((DisplayPrecisionType.Significant, 4), PrecisionLibrary.GetPrecision(DataValueType.Int32, DataUnit.Count));
            Assert.Equal((DisplayPrecisionType.Significant, 4), PrecisionLibrary.GetPrecision(DataValueType.Double, DataUnit.Count));
            // Percent values are expected at two significant digits after the same call.
            Assert.Equal((DisplayPrecisionType.Significant, 2), PrecisionLibrary.GetPrecision(DataValueType.Float, DataUnit.Percent));

            // "N0" (MS) and a bare "F" (GPC) leave the count precision unchanged.
            NumberFormats.InitCoreLibrary(InstrumentType.MS);
            NumberFormats.InitCoreLibrary(InstrumentType.GPC);
            Assert.Equal((DisplayPrecisionType.Significant, 4), PrecisionLibrary.GetPrecision(DataValueType.Int32, DataUnit.Count));
        }
    }
}
