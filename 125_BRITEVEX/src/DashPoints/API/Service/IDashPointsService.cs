/*
 * Declares a dash points service that holds the current state model, refreshes it by sub-feature
 * and signals DashesBarModelUpdated.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.DashPoints.API.Model;

namespace BRITEVEX.DashPoints.API.Service
{
    public interface IDashPointsService
    {
        event Action DashesBarModelUpdated;
        DashPointsStateModel DashPointsStateModel { get; }
        Task<DashPointsStateModel> RefreshDashesBarData(string subFeature);
    }
}
