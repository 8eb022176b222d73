/*
 * Bottom panel component that stores the FeaturesEventDto from every handled event and exposes it
 * through IFeaturesEventDtoAwarable, so the presenter factory can read it. It subscribes to
 * StartFreeSpins between OnStart and OnStop to seed the total-win display. When the stop state
 * exits, it disables blocks if nudging wild is available or free spins are beginning.
 */
using Autofac;
using Core.Controllers.Infra.Events;
using Monosyne;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.StaticAssetsLoadingSettings;
using EventBus;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.BottomPanel
{
	internal class SecretAgentFaceliftBottomPanelComponent : FaceliftBottomPanelComponent, IFeaturesEventDtoAwarable
	{
		public SecretAgentFaceliftBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory,
			IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider,
			MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher,
			AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet,
			IInnerCircleAvailableSettings innerCircleAvailableSettings)
			: base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator,
				eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
		{
		}

		/// <summary>
		/// The presenter factory reads this through an IFeaturesEventDtoAwarable cast to decide the
		/// total-win condition.
		/// </summary>
		public FeaturesEventDto FeaturesEventDto { get; private set; }

		protected override bool HandleEvent(IEvent e)
		{
			// Refreshed before base handling, so the overrides below use the DTO of the latest
			// event.
			FeaturesEventDto = new GetFeatureDtoFromEventCommand(e, FeaturesEventDto).GetCommandResult();
			return base.HandleEvent(e);
		}

		protected override void OnStart()
		{
			base.OnStart();
			GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
		}

		protected override void OnStop()
		{
			// Unsubscribing before base.OnStop matches the subscription in OnStart, so
			// OnStartFreeSpins is not called after the component stops.
			GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
			base.OnStop();
		}

		protected override void StopOnExited()
		{
			// DisableBlocks runs when either nudging wild is available or Scatter's free spins are
			// beginning. IsBegin is read when this line runs and wrapped as a constant.
			// base.StopOnExited runs afterwards in every case.
			new ConditionalRunActionCommand(
				new BooleanOrComparisonCommand(
					new IsFeatureAvailableByIdCommand(FeaturesEventDto, "NudgingWildFeature"),
					new ConstantResultCommand<bool>(StateMachine.Scatter.CurrentResponse.FreeSpins.IsBegin)),
				DisableBlocks).Execute();
			base.StopOnExited();
		}

		private void OnStartFreeSpins(SpinResponseEx response)
		{
			// The recovery total win is seeded with the response's InitialFsWinAmount, so
			// free-spin totals start from that amount.
			ShowTotalWinInfo.SetRecoveryTotalWin(response.InitialFsWinAmount, false);
		}
	}
}
