/*
 * Navigation over a world's islands. GetIslandNeighbors keeps only islands whose ids appear in the
 * current island's Links, sorts them by Index, and picks the nearest lower and higher Index as
 * previous and next, with Empty when none exists. The last-island helpers sort by Index too but,
 * unlike the world-config versions, return null when no Map island matches.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Model
{
	public static class SagaWorldInfoModelExtension
	{
		public static Dictionary<SagaNavigationType, SagaIslandPreviewModel> GetIslandNeighbors(this SagaWorldInfoModel worldInfo, string islandId)
		{
			var result = new Dictionary<SagaNavigationType, SagaIslandPreviewModel>();
			// An unknown id yields Empty, whose empty Links leaves both neighbors Empty.
			var currentIsland = worldInfo.GetIslandById(islandId);
			var availableList = worldInfo.Islands
				.Where(i => currentIsland.Links.Contains(i.IslandId))
				.OrderBy(i => i.Index).ToArray();

			// LastOrDefault over ascending order picks the highest linked index below the current
			// one, e.g. links 1,3 from 5 give 3.
			result[SagaNavigationType.PreviousIsland] = availableList.LastOrDefault(i => i.Index < currentIsland.Index) ?? SagaIslandPreviewModel.Empty;
			// FirstOrDefault picks the lowest linked index above, e.g. links 6,9 from 5 give 6.
			result[SagaNavigationType.NextIsland] = availableList.FirstOrDefault(i => i.Index > currentIsland.Index) ?? SagaIslandPreviewModel.Empty;

			return result;
		}

		public static SagaIslandPreviewModel GetLastAvailableIsland(this SagaWorldInfoModel worldInfo)
		{
			return worldInfo.Islands.OrderBy(i => i.Index).LastOrDefault(i => i.Status == SagaIslandStatus.Unlocked && i.EntryType == SagaIslandEntryType.Map);
		}

		public static SagaIslandPreviewModel GetLastIsland(this SagaWorldInfoModel worldInfo)
		{
			return worldInfo.Islands.OrderBy(i => i.Index).LastOrDefault(i => i.EntryType == SagaIslandEntryType.Map);
		}
	}
}
