// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaFreeSpinAnimationComponent is used here but not held by this program.
// Machine 265 puts it in the free-spin animation's place, so it is of that kind.
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaFreeSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Components.Animations.FreespinAnimationComponent
    {
        public LovePandaFreeSpinAnimationComponent(ArtEngineComponent artEngineComponent = null)
            : base(artEngineComponent) { }
    }
}
