/*
 * Immutable world state: island previews plus world config and asset ids. Lookups scan Islands
 * linearly and return SagaIslandPreviewModel.Empty when nothing matches.
 */
using System.Linq;
using Core.Utils;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Model
{
	public class SagaWorldInfoModel
	{
		public readonly SagaIslandPreviewModel[] Islands;
		public readonly string WorldConfigId;
		public readonly string AssetId;

		public SagaWorldInfoModel(SagaIslandPreviewModel[] islands, string worldConfigId, string assetId)
		{
			Islands = islands;
			WorldConfigId = worldConfigId;
			AssetId = assetId;
		}

		public static readonly SagaWorldInfoModel Empty = new SagaWorldInfoModel(Array<SagaIslandPreviewModel>.Empty, string.Empty, string.Empty);

		/// <summary>
		/// Sums Amount over Map islands only, so the points of Detached islands are left out; no
		/// Map islands gives 0.
		/// </summary>
		public int AmountPoints
		{
			get
			{
				return Islands.Where(i => i.EntryType == SagaIslandEntryType.Map).Sum(i => i.PointsInfo.Amount);
			}
		}

		/// <summary>
		/// If several Detached islands exist, the first in the array is returned.
		/// </summary>
		public SagaIslandPreviewModel EventIsland
		{
			get
			{
				return Islands.FirstOrDefault(i => i.EntryType == SagaIslandEntryType.Detached) ?? SagaIslandPreviewModel.Empty;
			}
		}

		/// <summary>
		/// If ids repeat, the first island with a matching id wins.
		/// </summary>
		public SagaIslandPreviewModel GetIslandById(string islandId)
		{
			return Islands.FirstOrDefault(i => i.IslandId == islandId) ?? SagaIslandPreviewModel.Empty;
		}
	}
}
