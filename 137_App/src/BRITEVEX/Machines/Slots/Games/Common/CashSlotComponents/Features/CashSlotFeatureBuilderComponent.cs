// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotFeatureBuilderComponent
// is used here but not held by this program: the cash slots' feature builder (the multi-engine feature builder, which the cash
// slots register in its place and configure with their feature sets and the events that rebuild them), whose features are
// initialized with the cash slots' context: the multi-engine one with the game's id.
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using EventBus;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public class CashSlotFeatureBuilderComponent : MultiEngineFeatureBuilderComponent
    {
        public CashSlotFeatureBuilderComponent(
            MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            MultiEngineReelEngineComponent multiEngineReelEngineComponent,
            MultiEngineReelConfigComponent multiEngineReelConfigComponent,
            MultiEngineIconModelComponent multiEngineIconModelComponent,
            MultiEngineLineModelComponent multiEngineLineModelComponent,
            MultiEngineLineRendererComponent multiEngineLineRendererComponent,
            Monosyne.Game game,
            BetManager betManager,
            IStartGameConfig startGameConfig,
            AnimationPlayerComponent animationPlayerComponent,
            MultiEngineIconRenderObjectComponent multiEngineIconRenderObjectComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            CompositeTotalBet.Contracts.ICompositeTotalBet totalBetComponent,
            IJackpot jackpotComponent,
            IEventBusSubscriber eventBusSubscriber,
            IEventBusPublisher eventBusPublisher,
            IViewContextDrivenFramePulseProvider framePulseProvider,
            DataBuilder mainBuilder = null)
            : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineIconModelComponent,
                multiEngineLineModelComponent, multiEngineLineRendererComponent, game, betManager, startGameConfig, animationPlayerComponent,
                multiEngineIconRenderObjectComponent, promotionsRepositoryComponent, totalBetComponent, jackpotComponent, eventBusSubscriber,
                eventBusPublisher, framePulseProvider, mainBuilder)
        {
        }

        protected override IFeatureInitializeContext CreateFeatureInitializeContext()
        {
            return new CashSlotFeatureInitializeContext((MultiEngineFeatureInitializeContext)base.CreateFeatureInitializeContext(), GameId);
        }
    }
}
