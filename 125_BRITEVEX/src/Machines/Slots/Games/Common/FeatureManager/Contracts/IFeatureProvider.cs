/*
 * Supplies the features as an array through GetFeatures.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts
{
    public interface IFeatureProvider
    {
        IFeature[] GetFeatures();
    }
}
