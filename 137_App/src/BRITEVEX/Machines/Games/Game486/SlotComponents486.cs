// Stand-in: machine 486's own component set is not in the tree; the plain default set, with the bottom panel most machines
// use (the default set's bottom panel is abstract: every machine names its own), as 015; its icon enumerator is the fortune
// reel's fake-reels one, as 423's (514, built on it, configures that enumerator's fake reels with 457's rules), with the stub
// bet range it takes (as 265 and 519 append it).
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game486
{
    public class SlotComponents486 : DefaultSlotComponents
    {
        public SlotComponents486(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();
            Replace(typeof(global::BRITEVEX.Machines.Slots.Components.IconEnumeratorComponent), typeof(global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FortuneReelFakeReelsIconEnumeratorComponent));
            Append(typeof(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.StubBetRangeComponent));
            SetAliases(typeof(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.StubBetRangeComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.IBetRange));
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
        }
    }
}
