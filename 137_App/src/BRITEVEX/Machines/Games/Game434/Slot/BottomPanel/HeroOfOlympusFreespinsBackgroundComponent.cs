// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusFreespinsBackgroundComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusFreespinsBackgroundComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent
    {
    }
}
