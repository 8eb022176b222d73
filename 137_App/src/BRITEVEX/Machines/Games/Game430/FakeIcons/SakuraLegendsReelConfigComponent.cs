// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsReelConfigComponent is used here but not held by this program.
// Machine 430 puts it in the multi-engine reel config's place and adds no engine config (its machine table gives multi-engine
// slot params with no rows or columns): its one engine is sized as the multi-engine reel config sizes such an engine (from
// its game config), its win lines the 1 to 25 that 430's win-line feature maps.
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent
    {
        protected override void OnInitialize()
        {
            AddEngineConfig(0, 0, 0, null, new WinLinesMapping(1, 25));
            base.OnInitialize();
        }
    }
}
