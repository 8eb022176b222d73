// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents.SegmentationJackpotUnlockerComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public partial class SegmentationJackpotUnlockerComponent : global::BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker.JackpotUnlockerComponent
    {
        public string SegmentationId { get; set; }
    }
}
