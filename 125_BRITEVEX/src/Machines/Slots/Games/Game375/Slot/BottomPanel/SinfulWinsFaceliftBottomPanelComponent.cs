/*
 * Extends the facelift bottom panel with reels-jackpot and free-spin handling. A
 * FeatureBuilderEvent supplies the FeaturesEventDto, which is kept for the presenter factory and
 * forwarded to the total-win presenter. StopOnExited reads that dto, so the event must arrive
 * before the panel stops. While the component is started, it listens for free-spin starts and
 * resets the recovered total win to zero.
 */
using Core.Controllers.Infra.Events;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.EventAggregator;
using EventBus;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Valuables.Infra;
using BRITEVEX.Machines.Slots.Games.Common.TotalWinAnimation;
using Monosyne;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.BottomPanel
{
	class SinfulWinsFaceliftBottomPanelComponent : FaceliftBottomPanelComponent, IFeaturesEventDtoAwarable
	{
		public SinfulWinsFaceliftBottomPanelComponent(Game game, BetManager betManager,
			UIFactory uiFactory,
			IOverlayFactory loadingOverlayFactory,
			IPropertyProvider propertyProvider,
			MachinesEventAggregator machinesEventAggregator,
			IEventBusPublisher eventBusPublisher,
			AutospinFeature autospinFeature,
			ICompositeTotalBet compositeTotalBet,
			IInnerCircleAvailableSettings innerCircleAvailableSettings)
			: base(
				game, betManager, uiFactory, 
				loadingOverlayFactory, propertyProvider,
				machinesEventAggregator, eventBusPublisher, 
                autospinFeature,
				compositeTotalBet, innerCircleAvailableSettings)
		{ }

		public FeaturesEventDto FeaturesEventDto { get; private set; }

        /// <summary>
        /// A FeatureBuilderEvent is consumed here and returns false instead of reaching the base
        /// handler. The cast requires ShowTotalWinInfo to be a
        /// ReelsJackpotAccumulativeTotalWinInfoPresenter and throws InvalidCastException otherwise.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            var featureBuilderEvent = e as FeatureBuilderEvent;
            if (featureBuilderEvent == null)
            {
                return base.HandleEvent(e);
            }
            FeaturesEventDto = featureBuilderEvent.FeaturesEventDto;
            ((ReelsJackpotAccumulativeTotalWinInfoPresenter) ShowTotalWinInfo).SetFeaturesEventDto(FeaturesEventDto);
			return false;
        }

		protected override void OnStart()
		{
			base.OnStart();
			GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
		}

		protected override void OnStop()
		{
			// Unsubscribing before base.OnStop mirrors OnStart, which subscribes after
			// base.OnStart.
			GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
			base.OnStop();
		}

		protected override void StopOnExited()
		{
			var collectReelsJackpotCommand = new CheckIfCollectedJackpotExistsCommand(
				FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot"));
			collectReelsJackpotCommand.Execute();
			// Blocks are disabled when a jackpot was collected or when the scatter response begins
			// free spins, and this happens before the base stop logic runs. In all other cases
			// base.StopOnExited alone decides.
			if (collectReelsJackpotCommand.Result || StateMachine.Scatter.CurrentResponse.FreeSpins.IsBegin)
			{
				DisableBlocks();
			}
			base.StopOnExited();
		}

		private void OnStartFreeSpins(SpinResponseEx current)
		{
			ShowTotalWinInfo.SetRecoveryTotalWin(0, false);
		}
	}
}
