// Stand-in: machine 423's own component set is not in the tree. Written from 457's set, built on it: a data-driven set
// (457 configures its feature builder and replaces its data-driven free-spins animation) with the fortune reel's line model,
// view reel provider and fake-reels icon enumerator in the line model's and icon enumerator's places, and the X-in-row popup.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game423
{
    public class SlotComponents423 : global::BRITEVEX.Machines.Slots.Components.DataDrivenDefaultSlotComponents
    {
        public SlotComponents423(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();
            Replace(typeof(global::BRITEVEX.Machines.Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent), typeof(global::BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponentOld));
            Append(typeof(global::BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels.FortuneReelModeViewReelProviderComponent));
            Replace(typeof(global::BRITEVEX.Machines.Slots.Components.LineModelComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components.FortuneReelLineModelComponent));
            Replace(typeof(global::BRITEVEX.Machines.Slots.Components.IconEnumeratorComponent), typeof(global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FortuneReelFakeReelsIconEnumeratorComponent));
            Append(typeof(global::BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.XInRowPopupComponent));
            RegisterFreeSpinsPopups();
        }

        protected override void Configure()
        {
            base.Configure();
            ConfigureFreeSpinsPopups();
        }

        // The free-spin popup steps the machines built on 423 override (457); the plain set has none of its own.
        protected virtual void RegisterFreeSpinsPopups()
        {
        }

        protected virtual void ConfigureFreeSpinsPopups()
        {
        }
    }
}
