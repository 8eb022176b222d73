/*
 * The container's casinoguard field, whose name matches the CasinoGuardSettingsKey constant, holds
 * the feature's download timeouts, deluxe discount, booster purchase time and minimum alert
 * display time.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Settings
{
	public class CasinoGuardSettingsContainerDto : IDto
	{
		public const string CasinoGuardSettingsKey = "casinoguard";
		public CasinoGuardFeatureSettingsDto casinoguard;
	}

	public class CasinoGuardFeatureSettingsDto : IDto
	{
		public int assetDownloadTimeoutSec;
		public int widgetDownloadTimeoutSec;
		public double innerCircleDeluxeDiscount;
		public int boosterPurchaseTimeSec;
		public int minAlertShowTimeOnLoginSec;
	}
}
