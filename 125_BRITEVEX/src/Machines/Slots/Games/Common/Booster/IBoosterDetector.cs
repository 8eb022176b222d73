/*
 * Answers whether a booster is active in a given spin response.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    public interface IBoosterDetector
    {
        bool IsBoosterActive(SpinResponseEx spinResponse);
    }
}
