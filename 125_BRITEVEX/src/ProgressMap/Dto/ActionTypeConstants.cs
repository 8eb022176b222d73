/*
 * Action type string constants for progress map DTOs; only one is defined.
 */
namespace BRITEVEX.ProgressMap.Dto
{
	public static class ActionTypeConstants
	{
		public const string SellFarm = "SELL_FARM";
	}
}
