/*
 * World-config lookups that order islands by X and return the Data of one as a preview, or
 * SagaIslandPreviewModel.Empty.
 */
using System.Linq;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model.World;

namespace BRITEVEX.Saga.Model
{
	public static class SagaWorldConfigModelExtensions
	{
		/// <summary>
		/// Requires every island's Data to be a SagaIslandPreviewModel, since the filter casts it
		/// directly; with no unlocked island, SagaWorldIslandConfigModel.Empty's plain-object Data
		/// fails the as-cast and yields SagaIslandPreviewModel.Empty.
		/// </summary>
		public static SagaIslandPreviewModel GetLastAvailableIsland(this SagaWorldConfigModel model)
		{
			return (model.Islands
				.OrderBy(i => i.X)
				.LastOrDefault(i => ((SagaIslandPreviewModel)i.Data).Status == SagaIslandStatus.Unlocked) ?? SagaWorldIslandConfigModel.Empty).Data as SagaIslandPreviewModel ?? SagaIslandPreviewModel.Empty;
		}

		/// <summary>
		/// Takes the island with the greatest X; OrderBy is stable, so on a tie the later one in
		/// the array wins.
		/// </summary>
		public static SagaIslandPreviewModel GetLastIsland(this SagaWorldConfigModel model)
		{
			return (model.Islands.OrderBy(i => i.X).LastOrDefault() ?? SagaWorldIslandConfigModel.Empty).Data as SagaIslandPreviewModel ?? SagaIslandPreviewModel.Empty;
		}
	}
}
