// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents.RiseOfTheTigerReelConfigComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public partial class RiseOfTheTigerReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent
    {
    }
}
