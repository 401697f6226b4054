/*
 * Records an optional batch named on the command line, then prints the recent batches and a few
 * settings read through the configuration classes: a method table column caption for MS, the MSMS
 * Area number format, the default Calibration task columns for TargetCompound, and the command log
 * language from the program's own configuration file.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

// A host application's use of the library: usage is "Example [batch file]".
internal static class Program
{
    private static void Main(string[] args)
    {
        // With an argument, the batch is recorded with the current directory as its folder before
        // the list is read, so it already shows in this run's output; without one the list is only
        // read.
        if (args.Length > 0)
            UIConfiguration.AddRecentBatch(Environment.CurrentDirectory, args[0]);

        Console.WriteLine("Recent batches:");
        foreach (string batch in UIConfiguration.GetRecentBatches())
            Console.WriteLine("  " + batch);

        Console.WriteLine("Column caption: " +
            MethodTableConfiguration.GetColumnCaption("TargetCompound", "CompoundName", InstrumentType.MS));
        Console.WriteLine("Area format on MSMS: " +
            NumberFormats.GetCategoryNumberFormat(InstrumentType.MSMS, NumericColumnCategory.Area));
        Console.WriteLine("Calibration task columns: " + string.Join(", ",
            MethodTableConfiguration.GetDefaultVisibleColumns("TargetCompound", MethodEditTaskMode.Calibration, InstrumentType.MS)));
        Console.WriteLine("Command log language (local setting): " + ScriptConfiguration.CommandLogLanguage);
    }
}
