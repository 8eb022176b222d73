/*
 * Drives the slot's bottom panel around free spins. OnInitialize looks up the panel and the spin
 * button in the scene and wraps the button in a CustomSpinStopPanel. That one panel object serves
 * as click provider, spin/stop view and autospin view. OnStart hooks the slot state's general
 * free-spin start and stop events, and OnStop unhooks them. The handlers switch the panel's state
 * machine between "wizard" and "emerald" and raise aggregator events that hide or show the bottom
 * panel and toggle the cheat area.
 */
using Monosyne.Core.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.TransformableText;
using Monosyne.Scene.V3.TransformableText.TransformActions;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.UI.Panels;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    internal class EnchantedOzFreeSpinsProgressPanelComponent : DefaultBottomPanelComponent
    {
        /// <summary>
        /// Kept alongside the copy passed to the base so the free-spin handlers and both presenters
        /// can raise aggregator events directly.
        /// </summary>
        private readonly MachinesEventAggregator _eventAggregator;
        private ControlNode _bottomPanel;
        private CustomSpinStopPanel _spinStopPanel;
        
        private readonly AutospinFeature _autospinFeature;
        public EnchantedOzFreeSpinsProgressPanelComponent(MachinesEventAggregator eventAggregator, AutospinFeature autospinFeature) 
            : base(eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _autospinFeature = autospinFeature;
        }

        /// <summary>
        /// Show and Hide are overridden with empty bodies and never call base, so no base show/hide
        /// behaviour runs for this component.
        /// </summary>
        protected override void Show()
        {
        }

        protected override void Hide()
        {
        }

        /// <summary>
        /// Returns the panel built in OnInitialize, so it is null until OnInitialize has run.
        /// </summary>
        protected override ISpinStopClickProvider ClickProvider => _spinStopPanel;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The free-spin handlers post events to _bottomPanel, so this lookup in OnInitialize
            // has to happen before OnStart subscribes them.
            _bottomPanel = GameEnvironment.RootScene.BfSearch<ControlNode>("bottom_panel");
            var spinStopButton = GameEnvironment.RootScene.BfSearch<ButtonNode>("spinWizard_btn");
            _spinStopPanel = new CustomSpinStopPanel(spinStopButton);

            // The same CustomSpinStopPanel instance is passed in two argument slots here and is
            // also returned by ClickProvider, so clicks and view updates all go through one
            // object.
            RegisterSpinBlock(new SpinStopPresenter(ItemFactory, _spinStopPanel, _spinStopPanel, this, BottomPanelSounds, _eventAggregator));

            // The autospin presenter is registered only when autospin is enabled for this GameId,
            // using the values configured for that game.
            if (_autospinFeature.IsAutospinEnable(GameId))
            {
                RegisterAutospin(new AutoSpinPresenter(ItemFactory, _spinStopPanel, this, _autospinFeature.GetAutospinValues(GameId), _autospinFeature, _eventAggregator, GameEnvironment.SlotState));
            }
        }

        protected override void OnStart()
        {
            // Subscribed before base.OnStart and removed in OnStop in matching pairs, so the
            // handlers cannot fire after the component stops.
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreespins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnEndFreespins;

            base.OnStart();
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreespins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnEndFreespins;

            base.OnStop();
        }

        private void OnStartFreespins(Networking.Model.SpinResponseEx spinResponseEx)
        {
            // Only progressive free spins, as decided by IsProgressiveSpins, switch the panel to
            // "wizard" and hide it; other free-spin rounds leave the panel untouched.
            if (!spinResponseEx.IsProgressiveSpins())
            {
                return;
            }

            _bottomPanel.PostStateMachineEvent("wizard");
            _eventAggregator.HideBottomPanel.Raise();
            _eventAggregator.DisableCheatArea.Raise();
        }

        private void OnEndFreespins(Networking.Model.SpinResponseEx spinResponseEx)
        {
            // No progressive check here, so every general free-spin stop posts "emerald", shows
            // the panel and raises EnableChaetArea, even after a round that never hid it.
            _bottomPanel.PostStateMachineEvent("emerald");
            _eventAggregator.ShowBottomPanel.Raise();
            _eventAggregator.EnableChaetArea.Raise();
        }
    }
}
