// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.MultiEngineFakeReelsIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public partial class MultiEngineFakeReelsIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MultiEngineFakeReelsIconEnumeratorComponent() { }
        public virtual global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.IFakeReelsConfig[] Configs { get; set; }
        public MultiEngineFakeReelsIconEnumeratorComponent(dynamic game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder, global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionEnabledProvider, global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.IBetRange betRange, global::EventBus.IEventBusService service) { }
        public virtual global::System.Random Random { get; set; }
        public virtual dynamic ReelEngineComponent { get; set; }
    }
}
