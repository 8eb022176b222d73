/*
 * Picks the active map index from a response and progressive ids, and checks for any map progress.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Maps
{
    public interface IMapActivity
    {
        int GetActiveMap(SpinResponseEx current, int[] potsProgressiveIds);
        bool HasProgressOnMaps(SpinResponseEx current);
    }
}
