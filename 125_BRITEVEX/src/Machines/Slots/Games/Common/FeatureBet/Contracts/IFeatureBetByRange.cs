/*
 * Adds a lookup of the feature bet by bet range id.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts
{
    public interface IFeatureBetByRange : IFeatureBet
    {
        double GetFeatureBetByRangeId(int betRangeId);
    }
}
