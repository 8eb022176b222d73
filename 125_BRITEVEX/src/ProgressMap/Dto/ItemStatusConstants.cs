/*
 * Item status strings for progress map DTOs: ready, blocked, or in progress.
 */
namespace BRITEVEX.ProgressMap.Dto
{
	public static class ItemStatusConstants
	{
		public const string Ready = "READY";
		public const string Blocked = "BLOCKED";
		public const string Progress = "PROGRESS";
	}
}
