/*
 * Puts the game's freespin indicator scene behind a facade and publishes it as the secondary
 * indicator. The facade forwards calls, properties and the PanelClick event to the wrapped
 * indicator. Show and Hide only take effect while it is active. Bottom-panel show and hide events
 * switch that active flag, but only for a non-static indicator. Disposing the presenter disposes
 * the facade, which drops its aggregator subscriptions.
 */
using System;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class FreespinIndicatorPresenter : IBottomPanelPresenter
    {
        /// <summary>
        /// Owned by this presenter and disposed with it.
        /// </summary>
        private readonly BottomPanelFreespinIndicatorFacade _freespinIndicator;

        public FreespinIndicatorPresenter(GameEnvironment gameEnvironment, MachinesEventAggregator eventAggregator, IFreespinIndicator freespinIndicator)
        {
            // A FreeSpinIndicator is built over the supplied indicator's scene and then wrapped in
            // the facade.
            _freespinIndicator = new BottomPanelFreespinIndicatorFacade(new FreeSpinIndicator(freespinIndicator.IndicatorScene), eventAggregator);
            gameEnvironment.SecondaryFreeSpinIndicator = _freespinIndicator;
        }

        public void Dispose()
        {
            _freespinIndicator.Dispose();
        }
    }

    internal class BottomPanelFreespinIndicatorFacade : IFreeSpinIndicator
    {
        private readonly IFreeSpinIndicator _indicator;
        private readonly MachinesEventAggregator _aggregator;

        /// <summary>
        /// Starts true, so Show and Hide work until a HideBottomPanel event arrives.
        /// </summary>
        private bool _active;

        /// <summary>
        /// Handlers are attached to the wrapped indicator itself, so its clicks reach them
        /// directly.
        /// </summary>
        public event Action PanelClick
        {
            add
            {
                _indicator.PanelClick += value;
            }
            remove
            {
                _indicator.PanelClick -= value;
            }
        }

        public BottomPanelFreespinIndicatorFacade(IFreeSpinIndicator indicator, MachinesEventAggregator aggregator)
        {
            _indicator = indicator;
            _aggregator = aggregator;

            _active = true;

            // Subscriptions made here are removed in Dispose.
            _aggregator.ShowBottomPanel.Subscribe(Activate);
            _aggregator.HideBottomPanel.Subscribe(Deactivate);
        }

        public AbstractNode Node => _indicator.Node;

        public int Count
        {
            get { return _indicator.Count; }
            set { _indicator.Count = value; }
        }

        /// <summary>
        /// While inactive, Show and Hide calls are dropped, not queued for later.
        /// </summary>
        public void Show(int value)
        {
            if (_active)
            {
                _indicator.Show(value);
            }
        }

        public void Hide()
        {
            if (_active)
            {
                _indicator.Hide();
            }
        }

        public string CountFormat
        {
            get { return _indicator.CountFormat; }
            set { _indicator.CountFormat = value; }
        }

        public bool IsOrientationIndicator
        {
            get { return _indicator.IsOrientationIndicator; }
            set { _indicator.IsOrientationIndicator = value; }
        }

        public bool Static
        {
            get { return _indicator.Static; }
            set { _indicator.Static = value; }
        }

        /// <summary>
        /// A static indicator ignores panel visibility and keeps its current active flag.
        /// </summary>
        private void Activate()
        {
            if (!_indicator.Static)
            {
                _active = true;
            }
        }

        private void Deactivate()
        {
            if (!_indicator.Static)
            {
                _active = false;
            }
        }

        /// <summary>
        /// Removes only the aggregator subscriptions; the wrapped indicator is left as it is.
        /// </summary>
        public void Dispose()
        {
            _aggregator.ShowBottomPanel.Unsubscribe(Activate);
            _aggregator.HideBottomPanel.Unsubscribe(Deactivate);
        }

        public bool EqualsBySceneObject(ControlNode sceneObject)
        {
            return _indicator.EqualsBySceneObject(sceneObject);
        }

        public bool EqualsBySceneObject(IFreeSpinIndicator freeSpinIndicator)
        {
            return _indicator.EqualsBySceneObject(freeSpinIndicator);
        }
    }
}
