/*
 * Builds every presenter of the facelift bottom panel from one shared set of dependencies. Init
 * must run first: it stores the game, bet manager, panel, sounds, event aggregator and owning
 * component in protected fields, and each Create method reads those fields. Calling a Create
 * method before Init hands null references to the presenter. Each Create call returns a new
 * instance. All Create methods are virtual, so a derived factory can replace single presenters
 * while keeping the rest, as the other factories here do.
 */
using Monosyne;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI.Panels;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    /// <summary> Фабрика презентеров нижней панели по умолчанию </summary>
    public class DefaultFaceliftBottomPanelPresenterFactory : IFaceliftBottomPanelPresenterFactory
    {
        protected Game Game;


        protected BetManager BetManager;

        protected IOverlayFactory LoadingOverlayFactory;
        protected IPropertyProvider PropertyProvider;

        protected MachinesEventAggregator MachinesEventAggregator;

        protected BottomPanelItemFactory ItemFactory;

        protected GameEnvironment GameEnvironment;

        protected BottomPanelSounds BottomPanelSounds;

        protected FaceliftMachineBottomPanel BottomPanel;

        /// <summary>
        /// Used only to look up the autospin values for this game.
        /// </summary>
        protected int GameId;

        protected AutospinFeature AutospinFeature;

        /// <summary>
        /// The owning component, which is passed to many presenters and asked for its max bet
        /// tooltip.
        /// </summary>
        protected FaceliftBottomPanelComponent BottomPanelComponent;

        /// <summary>
        /// Plain assignment with no checks. Calling it again replaces every dependency for
        /// presenters created afterwards.
        /// </summary>
        public void Init(Game game, BetManager betManager, IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator,
            BottomPanelItemFactory itemFactory, GameEnvironment gameEnvironment, 
            BottomPanelSounds bottomPanelSounds, FaceliftMachineBottomPanel bottomPanel, int gameId,
            AutospinFeature autospinFeature, FaceliftBottomPanelComponent bottomPanelComponent)
        {
            Game = game;
            BetManager = betManager;
            LoadingOverlayFactory = loadingOverlayFactory;
            PropertyProvider = propertyProvider;
            MachinesEventAggregator = machinesEventAggregator;
            ItemFactory = itemFactory;
            GameEnvironment = gameEnvironment;
            BottomPanelSounds = bottomPanelSounds;
            BottomPanel = bottomPanel;
            GameId = gameId;
            AutospinFeature = autospinFeature;
            BottomPanelComponent = bottomPanelComponent;
        }

        public virtual IBottomPanelInfoPresenter CreateShowTotalBetInfoPresenter()
        {
            return new ShowTotalBetInfoPresenter(BottomPanel, BetManager);
        }

        public virtual IBottomPanelButtonsPresenter CreateAutoSpinPresenter()
        {
            // The autospin choices are read at creation time for the stored GameId.
            return new AutoSpinPresenter(ItemFactory, BottomPanel, BottomPanelComponent, 
                AutospinFeature.GetAutospinValues(GameId), AutospinFeature,
                MachinesEventAggregator, GameEnvironment.SlotState);
        }

        public virtual IBottomPanelButtonsPresenter CreateSpinStopPresenter()
        {
            // BottomPanel fills two separate parameters of this presenter.
            return new SpinStopPresenter(ItemFactory, BottomPanel, BottomPanel, BottomPanelComponent, BottomPanelSounds,
                MachinesEventAggregator);
        }

        public virtual IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter()
        {
            return new FreespinIndicatorPresenter(GameEnvironment, MachinesEventAggregator, BottomPanel);
        }

        public virtual IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltip)
        {
            // The default max bet presenter is the variant that disables on free spins. Derived
            // factories swap it for skip or feature line variants.
            return new DisableOnFsMaxBetPresenter(ItemFactory, BottomPanel, tooltip, BottomPanelComponent, BetManager, 
                PropertyProvider, BottomPanelSounds, MachinesEventAggregator);
        }

        public virtual MaxBetTooltipBlock CreateMaxBetTooltipBlock()
        {
            // The tooltip comes from the owning component, so a component that overrides
            // GetMaxBetTooltip decides what the block wraps.
            return new MaxBetTooltipBlock(Game, BottomPanelComponent.GetMaxBetTooltip(), BetManager);
        }

        public virtual IBottomPanelButtonsPresenter CreateChangingBetPresenter()
        {
            return new ChangingBetPresenter(ItemFactory, BottomPanel, BetManager, BottomPanelSounds);
        }

        public virtual IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // Uses the panel's FramePulse, while the skip factory passes Game.FramePulse instead.
            return new ShowTotalWinInfoPresenter(BottomPanel, BottomPanelComponent, BottomPanel.FramePulse, BetManager);
        }

        public virtual IBottomPanelButtonsPresenter CreatePaytablePresenter()
        {
            return new PaytablePresenter(ItemFactory, BottomPanel, BottomPanelSounds, GameEnvironment.SlotEventDispatcher);
        }

        public virtual IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            // The welcome text line count here is always BetManager.MaxLines.
            return new WelcomeTextInTotalWinPresenter(BottomPanel, BetManager.MaxLines, "lines");
        }

        public virtual SpinSkipPresenter CreateSpinSkipPresenter(MaxBetTooltipBlock skipTooltipBlock)
        {
            // The caller supplies the tooltip block instead of it being built here, so
            // FaceliftSkipBottomPanelComponent can pass one built on its own scene node.
            return new SpinSkipPresenter(ItemFactory, BottomPanel, BottomPanel, BottomPanelComponent, BottomPanelSounds, skipTooltipBlock, MachinesEventAggregator);
        }
    }
}
