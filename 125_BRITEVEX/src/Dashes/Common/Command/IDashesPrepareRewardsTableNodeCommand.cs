/*
 * Builds a TableNode from an array of models of any SkuModel subtype, guided by
 * DashesRewardsParams, and takes a CancellationToken to stop the work.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.Dashes.Common.Command
{
	public interface IDashesPrepareRewardsTableNodeCommand
	{
		Task<TableNode> Execute<TModel>(TModel[] skuModels, DashesRewardsParams parameters, CancellationToken token) where TModel : SkuModel;
	}
}
