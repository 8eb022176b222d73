// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsReelConfigComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent
    {
    }
}
