/*
 * Loads a map for a response, with an old flag, and unloads it.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Maps
{
    public interface IMapLoader
    {
        void LoadMap(bool old, SpinResponseEx response);
        void UnloadMap();
    }
}
