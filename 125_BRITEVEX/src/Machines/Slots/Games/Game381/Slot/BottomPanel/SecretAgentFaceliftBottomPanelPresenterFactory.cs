/*
 * Presenter factory for this game's bottom panel. It swaps in conditional max-bet and spin/stop
 * presenters, a free-spins indicator at the bottom, and a manual-balance accumulative total-win
 * presenter. The private condition methods are passed as delegates. They decide from the spin
 * response, the scatter state or the bottom panel component's FeaturesEventDto when each presenter
 * applies its end-of-spin behaviour.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Games.Common.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.BottomPanel
{
	internal class SecretAgentFaceliftBottomPanelPresenterFactory : CustomLinesTextFaceliftBottomPanelPresenterFactory
	{
		public SecretAgentFaceliftBottomPanelPresenterFactory(int winLinesCount)
			: base(winLinesCount)
		{
		}

		public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
		{
			// The free-spin win amount is calculated with the initial amount included, which
			// matches the InitialFsWinAmount the bottom panel component seeds when free spins
			// start.
			return new ManualBalanceAccumulativeTotalWinInfoPresenter(BottomPanel, BottomPanelComponent, ((ControlNode)BottomPanel).FramePulse, BetManager, GameEnvironment.SlotState, EndSpinsTotalInfoConditionSource).SetFreeSpinsWinAmountCalculator(FreeSpinWinAmountCalculator.CalculateWithInitialAmount);
		}

		public override IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltip)
		{
			return new ConditionalMaxBetPresenter(ItemFactory, BottomPanel, tooltip, BottomPanelComponent, BetManager, PropertyProvider, BottomPanelSounds, MachinesEventAggregator, EndSpinMaxBetConditionSource);
		}
		public override IBottomPanelButtonsPresenter CreateSpinStopPresenter()
		{
			return new ConditionalSpinStopPresenter(ItemFactory,
					BottomPanel, BottomPanel,
					BottomPanelComponent, BottomPanelSounds,
					MachinesEventAggregator,
					EndSpinButtonConditionSource);
		}
		public override IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter()
		{
			return new FreespinIndicatorAtBottomPresenter(GameEnvironment, MachinesEventAggregator, BottomPanel);
		}

		private bool EndSpinMaxBetConditionSource(SpinResponseEx spinResponseEx)
		{
			// True when the response still has free spins or is a bonus. For example,
			// FreeSpins.Count 3 with IsBonus false gives true, while 0 and false give false.
			return spinResponseEx.FreeSpins.Count > 0 || spinResponseEx.IsBonus;
		}

		private bool EndSpinsTotalInfoConditionSource(SpinResponseEx spinResponseEx)
		{
			// BottomPanelComponent must implement IFeaturesEventDtoAwarable, as
			// SecretAgentFaceliftBottomPanelComponent does; otherwise this cast throws
			// InvalidCastException.
			return ((IFeaturesEventDtoAwarable)BottomPanelComponent).FeaturesEventDto.IsFeatureAvailable("StackWildMultiplierFeature");
		}

		private bool EndSpinButtonConditionSource(SpinResponseEx spinResponseEx)
		{
			// The response argument is ignored; the result comes from the scatter state's current
			// response.
			return BottomPanelComponent.StateMachine.Scatter.CurrentResponse.FreeSpins.IsBegin;
		}

	}
}
