/*
 * Holds a DashesMomentumInfoModel, refreshes it asynchronously, returning a model of the same
 * type, and offers MultipliersUpdated.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Dashes.Momentum.Api.Model;

namespace BRITEVEX.Dashes.Momentum.Service
{
	public interface IDashesMomentumService
	{
		event Action MultipliersUpdated;
		DashesMomentumInfoModel InfoModel { get; }
		Task<DashesMomentumInfoModel> RefreshInfo();
	}
}
