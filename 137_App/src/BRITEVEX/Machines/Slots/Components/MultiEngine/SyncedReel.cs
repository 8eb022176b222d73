// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.SyncedReel is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class SyncedReel
    {
        public virtual int ReelNumber { get; set; }
        public virtual int SyncedToReelNumber { get; set; }
    }
}
