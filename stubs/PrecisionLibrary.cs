// Stand-in for the maker's core library, which can't be had: it keeps the display precision set
// for each value type and unit, so that a caller can read back what was set.
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum DataValueType { Int32, Double, Float }

    public enum DataUnit { Count, Percent }

    public enum DisplayPrecisionType { Significant }

    public static class PrecisionLibrary
    {
        private static readonly Dictionary<(DataValueType, DataUnit), (DisplayPrecisionType, int)> s_precision =
            new Dictionary<(DataValueType, DataUnit), (DisplayPrecisionType, int)>();

        public static void SetPrecision(DataValueType valueType, DataUnit unit, DisplayPrecisionType precisionType, int digits)
        {
            lock (s_precision)
                s_precision[(valueType, unit)] = (precisionType, digits);
        }

        /// <summary>
        /// The precision last set for the value type and unit; 0 digits when none was set.
        /// </summary>
        public static (DisplayPrecisionType Type, int Digits) GetPrecision(DataValueType valueType, DataUnit unit)
        {
            lock (s_precision)
            {
                (DisplayPrecisionType, int) precision;
                return s_precision.TryGetValue((valueType, unit), out precision) ? precision : default((DisplayPrecisionType, int));
            }
        }
    }
}
