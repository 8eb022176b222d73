/*
 * Swaps the regular bottom panel for a game-specific panel of type T while general free spins run,
 * and routes spin and autospin input through a custom spin-stop panel built around the scene's
 * spin button. OnInitialize builds both panels and registers the spin presenter. It also registers
 * the autospin presenter when autospin is enabled for the game. OnStart subscribes to the slot
 * state's free-spin start and stop events and OnStop removes them; those handlers show or hide T,
 * raise the aggregator's hide or show bottom-panel events and toggle the cheat area.
 */
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Actions.Operators;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.UI.Panels;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    /// <summary>
    /// Основной класс для создания кастомных панелей, которые отображаются только в фриспинах.
    ///  Синхронизует логику активации/дезактивации панели со спином.
    /// </summary>
    /// 
    /// <typeparam name="T">Класс кастомной панели</typeparam>
    internal abstract class AbstractCustomBottomPanelComponent<T> : DefaultBottomPanelComponent
        where T : ICustomBottomPanel
    {
        /// <summary>
        /// Null until OnInitialize has run CreateSpinStopPanel, so a read of the click provider
        /// before initialization gets no panel.
        /// </summary>
        protected override ISpinStopClickProvider ClickProvider => _spinStopPanel;

        public T BottomPanel { get; private set; }

        protected const string FsPanelName = "fs_panel";
        protected const string SpinBtnName = "spin_button";

        private readonly MachinesEventAggregator _aggregator;
        private readonly AutospinFeature _autospinFeature;
        private CustomSpinStopPanel _spinStopPanel;

        protected AbstractCustomBottomPanelComponent(MachinesEventAggregator machinesEventAggregator, AutospinFeature autospinFeature)
            : base(machinesEventAggregator)
        {
            _aggregator = machinesEventAggregator;
            _autospinFeature = autospinFeature;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both panels must exist before the presenters below are constructed, since the
            // spin-stop panel is handed to each of them.
            BottomPanel = CreateBottomPanel();
            _spinStopPanel = CreateSpinStopPanel();

            // The same spin-stop panel fills two constructor slots of the presenter, and this
            // component is passed as well.
            RegisterSpinBlock(new SpinStopPresenter(
                ItemFactory,
                _spinStopPanel,
                _spinStopPanel,
                this,
                BottomPanelSounds,
                _aggregator));

            // Autospin is registered only for games where the feature reports autospin enabled;
            // otherwise no autospin presenter exists and the autospin values are never fetched.
            if (_autospinFeature.IsAutospinEnable(GameId))
            {
                RegisterAutospin(new AutoSpinPresenter(
                    ItemFactory,
                    _spinStopPanel,
                    this,
                    _autospinFeature.GetAutospinValues(GameId),
                    _autospinFeature,
                    _aggregator,
                    GameEnvironment.SlotState));
            }
        }

        protected override void OnStart()
        {
            // Subscribed here and removed in OnStop, so a stop and start cycle does not leave
            // duplicate handlers on the slot state.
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
        
        /// <summary>
        /// Virtual so subclasses can add steps; an override that skips the base call leaves the
        /// default panel visible and the cheat area enabled.
        /// </summary>
        protected virtual void OnStartFreespins(SpinResponseEx current)
        {
            BottomPanel.Show();
            _aggregator.HideBottomPanel.Raise();
            _aggregator.DisableCheatArea.Raise();
        }

        /// <summary>
        /// Mirror of OnStartFreespins: hides T and restores the default panel and the cheat area.
        /// </summary>
        protected virtual void OnEndFreespins(SpinResponseEx spinResponseEx)
        {
            BottomPanel.Hide();
            _aggregator.ShowBottomPanel.Raise();
            _aggregator.EnableChaetArea.Raise();
        }

        /// <summary>
        /// Left empty so base calls to show or hide the component do nothing; visibility follows
        /// the free-spin events only.
        /// </summary>
        protected override void Show()
        { }

        protected override void Hide()
        { }

        /// <summary>
        /// Finds the ButtonNode named spin_button with BfSearch on the root scene and wraps it in
        /// the panel.
        /// </summary>
        protected virtual CustomSpinStopPanel CreateSpinStopPanel()
        {
            // можно переопределить, чтобы использовать собственный класс панели.
            return new CustomSpinStopPanel(GameEnvironment.RootScene.BfSearch<ButtonNode>(SpinBtnName));
        }

        /// <summary>
        /// Called once from OnInitialize, before the spin-stop panel is created.
        /// </summary>
        protected abstract T CreateBottomPanel();
    }
}
