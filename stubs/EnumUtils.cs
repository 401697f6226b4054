// Stand-in for the maker's shared enum helpers, which can't be had: the display text of an enum
// member is its name.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Common.Config
{
    public static class EnumUtils
    {
        public static string LocalizeEnumString(Enum value)
        {
            return value.ToString();
        }
    }
}
