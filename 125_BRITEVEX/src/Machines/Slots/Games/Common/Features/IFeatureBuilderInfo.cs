/*
 * Looks up general builder info for a feature by its string id.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public interface IFeatureBuilderInfo
    {
        IFeatureBuilderGeneralInfo GetFeatureBuilderInfoById(string featureId);
    }
}
