/*
 * Factory contract for the facelift bottom panel. Init receives the game, bet manager, event
 * aggregator, item factory, sounds, panel view, game id, autospin feature and owning component.
 * The Create methods take none of these, so they can rely only on what the implementation
 * gathered, for example through Init. Two presenters need a MaxBetTooltipBlock, which
 * CreateMaxBetTooltipBlock supplies, so that block has to be made before them.
 */
using Monosyne;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Algorithms.Pachinko;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.FacelitMachine.Components.BottomPanel;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.Machines.UI.Panels.Controllers;
using BRITEVEX.Machines.UI.Panels.Data;
using BRITEVEX.Machines.UI.Panels.View;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    public interface IFaceliftBottomPanelPresenterFactory
    {
        void Init(Game game,
            BetManager betManager,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            BottomPanelItemFactory itemFactory,
            GameEnvironment gameEnvironment,
            BottomPanelSounds bottomPanelSounds,
            FaceliftMachineBottomPanel bottomPanel,
            int gameId,
            AutospinFeature autospinFeature,
            FaceliftBottomPanelComponent bottomPanelComponent);
        IBottomPanelInfoPresenter CreateShowTotalBetInfoPresenter();
        IBottomPanelButtonsPresenter CreateAutoSpinPresenter();
        IBottomPanelButtonsPresenter CreateSpinStopPresenter();
        IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter();
        /// <summary>
        /// The tooltip is passed in rather than built here, so the caller keeps the block from
        /// CreateMaxBetTooltipBlock and can reuse it.
        /// </summary>
        IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltip);
        MaxBetTooltipBlock CreateMaxBetTooltipBlock();
        IBottomPanelButtonsPresenter CreateChangingBetPresenter();
        IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter();
        IBottomPanelButtonsPresenter CreatePaytablePresenter();
        IBottomPanelPresenter CreateWelcomeTextPresenter();
        /// <summary>
        /// Unlike the other Create methods, this returns the concrete SpinSkipPresenter, and it
        /// also takes a MaxBetTooltipBlock, named here for skipping.
        /// </summary>
        SpinSkipPresenter CreateSpinSkipPresenter(MaxBetTooltipBlock skipTooltipBlock);
    }
}
