// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsReelConfigComponent is used here but not held by this program.
// Machine 430 puts it in the multi-engine reel config's place and adds no engine config (its machine table gives multi-engine
// slot params with no rows or columns). No caller shows its field: the one engine is the plain 5 reels of 3 rows (ours), with
// the machine's other slot params, its win lines the 1 to 25 that 430's win-line feature maps.
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent
    {
        protected override void OnInitialize()
        {
            AddEngineConfig(0, 0, 0, new SlotParams(3, 5, Params.WildIcons, Params.ScatterIcons, Params.LongIcons, Params.Symbols, Params.IsWide,
                Params.BonusIcons, Params.DoubleIcons, Params.DubleIdOffset, Params.WildSize, -1, Params.IsMultiEngine), new WinLinesMapping(1, 25));
            base.OnInitialize();
        }
    }
}
