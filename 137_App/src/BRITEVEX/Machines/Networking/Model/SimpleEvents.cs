// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.SimpleEvents is used here but not held by this program.
// The simple slot event ids its callers name; the free-spins-added one is the machines' common constant.

namespace BRITEVEX.Machines.Networking.Model
{
    public static class SimpleEvents
    {
        public const string AddFreeSpinsEvent = global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.AddFreeSpinsEvent;
    }
}
