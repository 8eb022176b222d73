// Stand-in written from the program's callers: BRITEVEX.Machines.SlotEngine.IconAnimationConfig is used here but not held by this program.

namespace BRITEVEX.Machines.SlotEngine
{
    public partial class IconAnimationConfig
    {
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Contracts.IIconAnimationConfig DefaultIconAnimationConfig { get; set; }
    }
}
