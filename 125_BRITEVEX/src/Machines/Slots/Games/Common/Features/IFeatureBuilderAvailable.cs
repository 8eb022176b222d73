/*
 * Answers whether the feature with the given id is available.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public interface IFeatureBuilderAvailable
    {
        bool IsFeatureAvailableById(string featureId);
    }
}
