/*
 * Exposes two per-user print preferences for one window as static properties. Each reads and
 * writes through UIConfiguration under the fixed group "UI" and section "CompoundAtAGlanceWindow",
 * keyed by the nested SettingName constants.
 */
using Agilent.MassSpectrometry.DataAnalysis.Common.Config;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
	public sealed class CompoundAtAGlanceConfiguration
	{
		private CompoundAtAGlanceConfiguration() { }

		private class SettingName
		{
			internal const string PrintLandscape = "PrintLandscape";
			internal const string PrintPageSettings = "PrintPageSettings";

			private SettingName() { }
		}

		private const string GroupName = "UI";
		private const string SectionName = "CompoundAtAGlanceWindow";

		/// <summary>
		/// The getter passes true as the fallback, so landscape is the default when nothing is
		/// stored.
		/// </summary>
		public static bool PrintLandscape
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName,
					SectionName,
					SettingName.PrintLandscape,
					true);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName,
					SectionName,
					SettingName.PrintLandscape,
					value);
			}
		}

		/// <summary>
		/// The fallback is null, and the stored string is passed through without parsing.
		/// </summary>
		public static string PrintPageSettings
		{
			get
			{
				return UIConfiguration.GetUserValue(GroupName,
					SectionName,
					SettingName.PrintPageSettings,
					null);
			}

			set
			{
				UIConfiguration.SetUserValue(GroupName,
					SectionName,
					SettingName.PrintPageSettings,
					value);
			}
		}
	}
}
