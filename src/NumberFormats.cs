/*
 * Builds, once per process, a table that maps column or category names to .NET numeric format
 * strings, and answers format queries from it. The table is filled when the class is first used.
 * The embedded NumberFormats resource is read first, and a NumberFormats.xml beside the assembly,
 * when present, then overwrites matching entries. UIConfiguration overrides beat the XML, and
 * instrument keys of the form Instrument.name sit beside the plain ones. Lookups try the
 * instrument key, then the plain key, then return R.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    ///  This class is used when laying out grids and drawing text on 
    ///  the columns. NumberFormats.xml specifies the format to use
    ///  for each column, and what the maximum number of characters 
    ///  might look like for a given column category.
    /// </summary>
    public sealed class NumberFormats
    {
        /// <summary>
        /// Filled by the static initializer and only read afterward; if loading throws, the type
        /// fails to initialize and every later use of the class throws.
        /// </summary>
        private static readonly Dictionary<string, string> m_formats = CreateFormats();

        private const string CatBase = "NumberFormats";
        private const string CatError = "[ERROR] NumberFormats";

        private NumberFormats()
        {
        }

        private static Dictionary<string, string> CreateFormats()
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            using (MemoryStream stream = new MemoryStream(Properties.Resources.NumberFormats))
            {
                InitFromXml(stream, d);
            }

            // Entries from the file beside the assembly are written after the resource ones and so
            // replace them for the same keys; keys the file lacks keep their resource values.
            string path = Path.GetDirectoryName(typeof(NumberFormats).Assembly.Location);
            path = Path.Combine(path, "NumberFormats.xml");
            if (File.Exists(path))
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    InitFromXml(stream, d);
                }
            }
            return d;
        }

        private static void InitFromXml(Stream stream, Dictionary<string, string> dictionary)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the XML are not fetched.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(stream);

            XPathNodeIterator it = xmlDocument.CreateNavigator().Select("/NumberFormats/Category");
            while (it.MoveNext())
            {
                string category = it.Current.GetAttribute("name", String.Empty);
                // A category format from UIConfiguration wins; the XML format attribute is used
                // only when that is null or empty.
                string format = UIConfiguration.GetCategoryNumberFormat(category, InstrumentType.Undefined);
                if (String.IsNullOrEmpty(format))
                {
                    format = it.Current.GetAttribute("format", String.Empty);
                }
                dictionary[category] = format;

                XPathNodeIterator columnIt = it.Current.Select("Column");

                while (columnIt.MoveNext())
                {
                    // Each Column child names a column by its text and gets its own configured
                    // format if one exists, else the category format; a column listed in two
                    // categories ends with the format of the later one.
                    string name = columnIt.Current.Value;
                    string columnFormat = UIConfiguration.GetColumnNumberFormat(name);
                    if (!String.IsNullOrEmpty(columnFormat))
                    {
                        dictionary[name] = columnFormat;
                    }
                    else
                    {
                        dictionary[name] = format;
                    }
                }

                // Instrument keys are added only when a format exists for that instrument, from
                // UIConfiguration or an Instrument child; otherwise lookups for that instrument
                // use the plain entries. Undefined is skipped because the plain keys already serve
                // it.
                foreach (InstrumentType iType in Enum.GetValues(typeof(InstrumentType)))
                {
                    if (iType == InstrumentType.Undefined)
                    {
                        continue;
                    }
                    string prefix = iType.ToString();

                    format = UIConfiguration.GetCategoryNumberFormat(category, iType);
                    // Only null counts as missing here, unlike the IsNullOrEmpty test used for the
                    // plain category format.
                    if (format == null)
                    {
                        XPathNavigator node = it.Current.SelectSingleNode("Instrument[@name='" + prefix + "']");
                        if (node != null)
                        {
                            format = node.GetAttribute("format", String.Empty);
                        }
                    }
                    if (format != null)
                    {
                        dictionary[prefix + "." + category] = format;

                        // A fresh iterator is needed because the earlier one over the same Column
                        // children is already exhausted.
                        columnIt = it.Current.Select("Column");
                        while (columnIt.MoveNext())
                        {
                            string name = columnIt.Current.Value;
                            string cat = prefix + "." + name;
                            string columnFormat = UIConfiguration.GetColumnNumberFormat(name, iType);
                            if (!String.IsNullOrEmpty(columnFormat))
                            {
                                dictionary[cat] = columnFormat;
                            }
                            else
                            {
                                dictionary[cat] = format;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  Initializes the core library that computes area/amount precision.
        /// </summary>
        /// <param name="instrumentType">the type of instrument.</param>
        public static void InitCoreLibrary(InstrumentType instrumentType)
        {
            // Area precision is applied to both integer and double counts, and amount precision to
            // float percentages.
            string format = GetCategoryNumberFormat(instrumentType, NumericColumnCategory.Area);
            InitCoreLibrary(format, DataAnalysis.DataValueType.Int32, DataAnalysis.DataUnit.Count);
            InitCoreLibrary(format, DataAnalysis.DataValueType.Double, DataAnalysis.DataUnit.Count);

            format = GetCategoryNumberFormat(instrumentType, NumericColumnCategory.Amount);
            InitCoreLibrary(format, DataAnalysis.DataValueType.Float, DataAnalysis.DataUnit.Percent);
        }

        private static void InitCoreLibrary(string format, DataAnalysis.DataValueType dataValueType,
            DataAnalysis.DataUnit dataUnit)
        {
            if (String.IsNullOrEmpty(format))
            {
                return;
            }

            // The digits after the first letter become significant figures for both F and G, so F3
            // sets 3 and G10 sets 10. A bare G or a non-numeric tail throws FormatException, which
            // is swallowed, so the library keeps its earlier precision. Formats starting with any
            // other letter are ignored.
            switch (format[0])
            {
                case 'F':
                case 'G':
                    try
                    {
                        int sigFig = Int32.Parse(format.Substring(1, format.Length - 1),
                                                            CultureInfo.InvariantCulture);

                        DataAnalysis.PrecisionLibrary.SetPrecision(dataValueType, dataUnit,
                            DataAnalysis.DisplayPrecisionType.Significant, sigFig);
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (FormatException)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Gets the default number format for a column.
        /// </summary>
        /// <param name="instrumentType">the type of instrument.</param>
        /// <param name="cat">the column category.</param>
        /// <returns>Returns a format string.</returns>
        public static string GetCategoryNumberFormat(InstrumentType instrumentType, NumericColumnCategory cat)
        {
            return GetColumnNumberFormat(instrumentType, cat.ToString());
        }

        /// <summary>
        /// Returns a NumberFormat from the specified column,based on the instrumentType.
        /// Example: Concentration displayed differently for LBA and QQQ.
        /// </summary>
        /// <param name="instrumentType">the type of instrument.</param>
        /// <param name="column">the column in questions.</param>
        /// <returns>Returns a format string.</returns>
        public static string GetColumnNumberFormat(InstrumentType instrumentType, string column)
        {
            // Instrument entries, keyed as instrument name, dot, column, take priority; Undefined
            // goes straight to the plain key.
            if (instrumentType != InstrumentType.Undefined)
            {
                StringBuilder columnName = new StringBuilder(instrumentType.ToString());
                columnName.Append(".");
                columnName.Append(column);

                if (m_formats.ContainsKey(columnName.ToString()))
                {
                    return m_formats[columnName.ToString()];
                }
            }

            // Unknown names are traced and answered with R, the round-trip format, so callers
            // receive a format string rather than an exception.
            if (!m_formats.ContainsKey(column))
            {
                Trace.WriteLineIf(ts.TraceError, "Unknown number format for " + column, CatError);
                return "R";
            }
            return m_formats[column];
        }

        /// <summary>
        /// Determine if a named column has a format.
        /// </summary>
        /// <param name="instrument">the instrument columns in questions.</param>
        /// <param name="cat">the category of column in question.</param>
        /// <returns>Returns true if the format was found.</returns>
        public static bool Exists(InstrumentType instrument, NumericColumnCategory cat)
        {
            return Exists(instrument, cat.ToString());
        }

        /// <summary>
        /// Determine if a column has a format specified.
        /// </summary>
        /// <param name="instrument">the instrument type.</param>
        /// <param name="column">the column name in question.</param>
        /// <returns>Return true if the format was found.</returns>
        public static bool Exists(InstrumentType instrument, string column)
        {
            // Follows the lookup order of GetColumnNumberFormat but reports absence instead of
            // substituting R, so callers can tell a real entry from the fallback.
            if (instrument != InstrumentType.Undefined)
            {
                StringBuilder columnName = new StringBuilder(instrument.ToString());
                columnName.Append(".");
                columnName.Append(column);

                if (m_formats.ContainsKey(columnName.ToString()))
                {
                    return true;
                }
            }
            return m_formats.ContainsKey(column);
        }
    }
}
