// Written from the program's callers: BRITEVEX.Jackpot.API.Events.CompositeControllerCanvas, the layers of a machine's root canvas
// (the one its root controller registers as "SlotCompositeController"): the machine's root view, which snapshots are taken of.

namespace BRITEVEX.Jackpot.API.Events
{
    public enum CompositeControllerCanvas
    {
        SnapshotLayer = 0
    }
}
