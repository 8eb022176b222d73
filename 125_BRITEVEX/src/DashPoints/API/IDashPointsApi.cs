/*
 * Declares an async fetch of dash points state for a feature and sub-feature.
 */
using System.Threading.Tasks;
using BRITEVEX.DashPoints.API.Dto;

namespace BRITEVEX.DashPoints.API
{
    public interface IDashPointsApi
    {
        Task<DashPointsStateDto> GetDashPointsState(string feature, string subFeature);
    }
}
