/*
 * Feature builder for games that run several reel engines at once. The constructor passes the
 * shared services to the base builder and keeps seven multi-engine components of its own. When the
 * base asks for an initialize context, the override builds a MultiEngineFeatureInitializeContext.
 * It fills that context with the per-engine collections from those components and the environment,
 * scenes and services the base class holds. The collections are read when the context is created,
 * not when the builder is constructed, so the components must be filled by then.
 */
using EventBus;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
	public class MultiEngineFeatureBuilderComponent : FeatureBuilderComponent
	{
		/// <summary>
		/// These protected fields are read in this class only by CreateFeatureInitializeContext.
		/// Derived builders may also use them.
		/// </summary>
		protected readonly MultiEngineResponseHolderComponent MultiEngineResponseHolderComponent;
		protected readonly MultiEngineReelEngineComponent MultiEngineReelEngineComponent;
		protected readonly MultiEngineReelConfigComponent MultiEngineReelConfigComponent;
		protected readonly MultiEngineIconModelComponent MultiEngineIconModelComponent;
		protected readonly MultiEngineLineModelComponent MultiEngineLineModelComponent;
		protected readonly MultiEngineLineRendererComponent MultiEngineLineRendererComponent;
		protected readonly MultiEngineIconRenderObjectComponent MultiEngineIconRenderObjectComponent;

		/// <summary>
		/// The reel config component goes to the base constructor as well as into its own field, so
		/// both layers see the same instance. mainBuilder defaults to null and is passed through
		/// unchanged.
		/// </summary>
		public MultiEngineFeatureBuilderComponent(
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
			DataBuilder mainBuilder = null) : base(game, betManager, startGameConfig, animationPlayerComponent, promotionsRepositoryComponent, totalBetComponent, jackpotComponent, eventBusSubscriber, eventBusPublisher, multiEngineReelConfigComponent, framePulseProvider, mainBuilder)
		{
			MultiEngineResponseHolderComponent = multiEngineResponseHolderComponent;
			MultiEngineReelEngineComponent = multiEngineReelEngineComponent;
			MultiEngineReelConfigComponent = multiEngineReelConfigComponent;
			MultiEngineIconModelComponent = multiEngineIconModelComponent;
			MultiEngineLineModelComponent = multiEngineLineModelComponent;
			MultiEngineLineRendererComponent = multiEngineLineRendererComponent;
			MultiEngineIconRenderObjectComponent = multiEngineIconRenderObjectComponent;
		}

		protected override IFeatureInitializeContext CreateFeatureInitializeContext()
		{
			// Arguments are positional and several may share a type, so a reordering here could
			// still compile while wiring the wrong values. The builder passes itself as this.
			// GameEnvironment, Scenes and the other services come from the base class.
			return new MultiEngineFeatureInitializeContext(MultiEngineResponseHolderComponent, MultiEngineReelEngineComponent.ReelEngines, MultiEngineReelConfigComponent.GameConfigs, MultiEngineIconModelComponent.IconModels, MultiEngineLineModelComponent.LineModels, MultiEngineReelConfigComponent.SlotsParams, MultiEngineLineRendererComponent.LineRenderObjects, MultiEngineIconRenderObjectComponent.IconRenderObjects, Game, MachinesUIFactory, SceneFactory, GameEnvironment.SlotState, GameEnvironment.RootScene, GameEnvironment.Sounds, Scenes.FeatureTopMost, Scenes.BottomPanelScene, GameEnvironment.SlotEventDispatcher, StartGameResponse, GameEnvironment.FreeSpinSoundModel, GameEnvironment.RegularSpinSoundModel, BetManager, StartGameConfig, AnimationPlayerComponent.AnimationPlayer, this, GameEnvironment.TickableObject, PromotionsRepositoryComponent, TotalBetComponent, JackpotComponent, OfflineModeOptions, EventBusPublisher, FramePulseProvider);
		}
	}
}
