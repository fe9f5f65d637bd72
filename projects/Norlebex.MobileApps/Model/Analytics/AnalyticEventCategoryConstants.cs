using System;

namespace Norlebex.MobileApps.Model.Analytics
{
	/// <summary>
	/// Analytics event category constants. 
	/// </summary>
	public class AnalyticEventCategoryConstants
	{
		/// <summary>
		/// Application Settings Adjustment category name.
		/// </summary>
		public static String ApplicationSettingsAdjustment = "App Setting Adjustment";
	}
}
