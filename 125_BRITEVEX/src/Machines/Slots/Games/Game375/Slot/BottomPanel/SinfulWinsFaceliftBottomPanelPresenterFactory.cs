/*
 * Creates the game's bottom-panel presenters, each with a condition that decides when spin end is
 * treated specially. The spin-stop and total-win presenters get lambdas that read FeaturesEventDto
 * from the bottom panel component on every call. They therefore see whatever dto the latest
 * FeatureBuilderEvent stored, not the one present at creation. The max-bet presenter's condition
 * uses only the spin response.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations;
using BRITEVEX.Machines.Slots.Games.Game381.Slot.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.TotalWinAnimation;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.BottomPanel
{
	class SinfulWinsFaceliftBottomPanelPresenterFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
	{
		public SinfulWinsFaceliftBottomPanelPresenterFactory(int waysCount) : base(waysCount)
		{
		}

		public override IBottomPanelButtonsPresenter CreateSpinStopPresenter()
		{
            // BottomPanelComponent must implement IFeaturesEventDtoAwarable, or the cast throws
            // InvalidCastException. The lambda ignores its response argument.
            var featureBuilderAwarableBottomPanel = (IFeaturesEventDtoAwarable)BottomPanelComponent;
			return new ConditionalSpinStopPresenter(
				ItemFactory, BottomPanel, BottomPanel, BottomPanelComponent, BottomPanelSounds, MachinesEventAggregator, 
				(ex) => GetSpinEndSpinCondition(featureBuilderAwarableBottomPanel.FeaturesEventDto));
		}

		public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
		{
            var featureBuilderAwarableBottomPanel = (IFeaturesEventDtoAwarable)BottomPanelComponent;
			return new SinfulWinsTotalWinInfoPresenter(
				BottomPanel, BottomPanelComponent, BottomPanel.FramePulse, BetManager, GameEnvironment.SlotState,
				ex => GetScatterWinAmountConditionSource(ex, featureBuilderAwarableBottomPanel.FeaturesEventDto));
		}

        public override IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltipBlock)
        {
            return new ConditionalMaxBetPresenter(
                 ItemFactory, BottomPanel, tooltipBlock, BottomPanelComponent, BetManager, 
                PropertyProvider, BottomPanelSounds, MachinesEventAggregator, GetMaxbetEndSpinCondition
            );
        }

		public override IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter()
		{
			return new FreespinIndicatorAtBottomPresenter(GameEnvironment, MachinesEventAggregator, BottomPanel);
		}

		/// <summary>
		/// True when a scatter line has a matching win line, or when the "Respin" feature is
		/// available. For example, a response with no scatter line still yields true while a respin
		/// is available.
		/// </summary>
		private bool GetScatterWinAmountConditionSource(SpinResponseEx spinResponseEx, FeaturesEventDto featuresEventDto)
		{
			return
                new SinfulWinsGetScatterLineWinAmountCommand(spinResponseEx.WinLines).GetCommandResult().HasValue ||
                featuresEventDto.IsFeatureAvailable("Respin");
		}

        /// <summary>
        /// True when the response carries any free spins, or when the "CURRENT" respin count
        /// reported by FeatureRespinCountCommand is above zero.
        /// </summary>
        private bool GetMaxbetEndSpinCondition(SpinResponseEx spinResponseEx)
        {
            return
                spinResponseEx.FreeSpins.Count > 0 ||
                new FeatureRespinCountCommand(spinResponseEx, "CURRENT", 0).GetCommandResult() > 0;
        }

		/// <summary>
		/// True only when respin is available and at least one reel is stuck. The cast requires a
		/// RespinFeatureModelDto and is made even when respin is unavailable.
		/// </summary>
		private bool GetSpinEndSpinCondition(FeaturesEventDto featuresEventDto)
		{
            var respinFeatureBuilderInfo = featuresEventDto.GetFeatureBuilderInfo("Respin");
            var respinModel = (RespinFeatureModelDto)respinFeatureBuilderInfo.FeatureModelDto;
            return respinFeatureBuilderInfo.IsAvailable && respinModel.StickedReels.Length != 0;
        }
	}
}
