/*
 * Plugs LucyCasinoProgressiveBarFeatureActionBuilder into the MyDearPuppy progressive bar
 * component, and everything else comes from the base class. The constructor passes its sixteen
 * dependencies to the base unchanged and in the same order. The only override decides which action
 * builder the base uses.
 */
namespace BRITEVEX.Machines.Games.Game507.ProgressiveMeter
{
	using Game444.Slot.ProgressiveMeter;
	using Monosyne.Components;
	using Monosyne.Threading;
	using SF.Common.Utils;
	using SF.Common.View;
	using BRITEVEX.AnimationBuilder.Contracts;
	using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
	using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator; // the machine's bet calculator (the machine scope gives it)
	using BRITEVEX.Machines.Slots.Components.Segmentation;
	using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
	using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
	using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
	using System.Collections.Generic;

	public class LucyCasinoProgressiveBarFeatureComponent
		: MyDearPuppyProgressiveBarFeatureComponent
	{
		#region Constructors

		public LucyCasinoProgressiveBarFeatureComponent(AnimationPlayerComponent animationPlayerComponent, MachinesExecutionStrategies machinesExecutionStrategies, IReelEngine reelEngine,
			IPositionOnReelsProvider positionOnReelsProvider, global::EventBus.IEventBusPublisher eventBusPublisher, global::EventBus.IEventBusSubscriber eventBusSubscriber,
			IExecutionStrategies executionStrategies, Networking.API.IGameApi gameApi, MachinesEventAggregator machinesEventAggregator,
			BetCalculator betCalculator, ITotalBetSegmentation totalBetSegmentation, UIFactory uiFactory, IOverlayFactory overlayFactory,
			IThreadEnvironment gameThreadEnvironment, ICompositeTotalBet compositeTotalBet, IBetRange betRange)
			: base(animationPlayerComponent, machinesExecutionStrategies, reelEngine, positionOnReelsProvider, eventBusPublisher, eventBusSubscriber, executionStrategies, gameApi,
				machinesEventAggregator, betCalculator, totalBetSegmentation, uiFactory, overlayFactory, gameThreadEnvironment, compositeTotalBet, betRange)
		{
		}

		#endregion

		#region Overrides of MyDearPuppyProgressiveBarFeatureComponent

		/// <summary>
		/// Builds the action factory container from the given resource mapping and passes the
		/// game's random source from RootScene to the builder, whose base constructor takes it.
		/// </summary>
		protected override void CreateActionBuilder(Dictionary<string, ObjectPath> resourceIdMapping)
		{
			ActionBuilder = new LucyCasinoProgressiveBarFeatureActionBuilder(GetActionFactoryContainer(resourceIdMapping), GameEnvironment.RootScene.Game.Random);
		}

		#endregion
	}
}
