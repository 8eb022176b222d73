/*
 * Extends the base feature builder with three more dependencies: a composite total bet, a jackpot
 * and a frame pulse provider. The constructor forwards the shared services to the base and keeps
 * the three extras in protected fields. When the base asks for a feature initialize context, this
 * class builds one that carries both the environment the base exposes and these extras. That gives
 * features created through this builder access to bet totals, the jackpot and the frame pulse.
 */
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3.Layout;
using Monosyne.Utils.Tasks.Actions;
using Nito.AsyncEx;
using SF.Common.UI;
using BRITEVEX.AsyncResource;
using BRITEVEX.DataResource2;
using BRITEVEX.DataResource2.FileProvider;
using BRITEVEX.Machines.Shared;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Components.GraphicalPerformanceSettingsComponent;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Managers.ScatterSubstitutions;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.SlotEngine.Components.Services;
using BRITEVEX.Machines.SlotEngine.Components.Services.EventBusDomainClasses;
using BRITEVEX.Machines.SlotEngine.Infrastructure.AssetLoading;
using BRITEVEX.Machines.SlotEngine.Infrastructure.Service;
using Context = BRITEVEX.Machines.Shared.Context;
using Monosyne.Scene.V3;
using EventBus;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public class FeatureBuilderComponent: FeatureBuilderComponentBase
    {
        /// <summary>
        /// These three fields are protected readonly, so subclasses can read them. They are set
        /// only once, in the constructor.
        /// </summary>
        protected readonly ICompositeTotalBet TotalBetComponent;
        protected readonly IJackpot JackpotComponent;
        protected readonly IViewContextDrivenFramePulseProvider FramePulseProvider;

        /// <summary>
        /// mainBuilder is optional and defaults to null. It is passed to the base unchanged,
        /// together with the other shared services.
        /// </summary>
        public FeatureBuilderComponent(Game game,
            BetManager betManager,
            IStartGameConfig startGameConfig,
            AnimationPlayerComponent animationPlayerComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            ICompositeTotalBet totalBetComponent,
            IJackpot jackpotComponent,
            IEventBusSubscriber eventBusSubscriber,
            IEventBusPublisher eventBusPublisher,
            ReelConfigComponent reelConfigComponent,
            IViewContextDrivenFramePulseProvider framePulseProvider,
            DataBuilder mainBuilder = null)
            : base(game, betManager, startGameConfig, animationPlayerComponent, promotionsRepositoryComponent, 
                  eventBusSubscriber, eventBusPublisher, reelConfigComponent, mainBuilder)
        {
            TotalBetComponent = totalBetComponent;
            JackpotComponent = jackpotComponent;
            FramePulseProvider = framePulseProvider;
        }

        /// <summary>
        /// The context is built positionally from a long argument list, so the order of these
        /// arguments must match the FeatureInitializeContext constructor. Swapping two arguments of
        /// the same type would compile but wire the wrong object. The builder passes itself (this)
        /// so features can reach back to it. The three extra dependencies held by this class go
        /// last.
        /// </summary>
        protected override IFeatureInitializeContext CreateFeatureInitializeContext()
        {
            return new FeatureInitializeContext(Game,
                MachinesUIFactory, SceneFactory, GameEnvironment.SlotState, GameEnvironment.ReelEngine, GameEnvironment.GameConfig,
                GameEnvironment.RootScene, GameEnvironment.Sounds, Scenes.FeatureTopMost, Scenes.BottomPanelScene, GameEnvironment.SlotEventDispatcher,
                this, StartGameResponse, GameEnvironment.IconModel, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, GameEnvironment.IconRenderObject,
                GameEnvironment.FreeSpinSoundModel, GameEnvironment.RegularSpinSoundModel, Params, BetManager, StartGameConfig, GameEnvironment.TickableObject, 
                PromotionsRepositoryComponent, TotalBetComponent, JackpotComponent, OfflineModeOptions, EventBusPublisher, FramePulseProvider);
        }
    }
}
