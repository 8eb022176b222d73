/*
 * Bonus status strings: collected, active and locked.
 */
namespace BRITEVEX.MyDailyTreat
{
	public static class MyDailyTreatBonusStatus
	{
		public const string Collected = "collected";
		public const string Active = "active";
		public const string Locked = "locked";
	}
}
