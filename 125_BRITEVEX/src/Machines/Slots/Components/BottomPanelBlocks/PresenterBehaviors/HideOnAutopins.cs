/*
 * Wraps another presenter and hides its item while autospins run. The item is shown again on
 * StopAutospins, and also on the aggregator's EndAutoSpin event. No initial visibility is set, so
 * the item keeps its state until the first event.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using System;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.PresenterBehaviors
{
    internal class HideOnAutopins: IBottomPanelButtonsPresenter
    {
        private readonly IBottomPanelButtonsPresenter _presenter;
        private readonly IReelStateProvider _stateProvider;
        private readonly MachinesEventAggregator _eventAggregator;
        public HideOnAutopins(IBottomPanelButtonsPresenter presenter
            ,IReelStateProvider stateProvider
            ,MachinesEventAggregator eventAggregator)
        {
            _presenter = presenter;
            _stateProvider = stateProvider;
            _eventAggregator = eventAggregator;
            Item = presenter.Item;

            _stateProvider.StartAutospins += Item.Hide;
            _stateProvider.StopAutospins += Item.Show;
            eventAggregator.EndAutoSpin.Subscribe(OnEndAutoSpin);

        }

        private void OnEndAutoSpin(bool isStopByUser)
        {
            // The item is shown whether or not the user stopped the autospins.
            Item.Show();
        }

        public void Dispose()
        {
            // Every subscription made in the constructor is undone before the wrapped presenter is
            // disposed.
            _eventAggregator.EndAutoSpin.Unsubscribe(OnEndAutoSpin);
            _stateProvider.StartAutospins -= Item.Hide;
            _stateProvider.StopAutospins -= Item.Show;

            _presenter.Dispose();
        }

        public BottomPanelItem Item { get; private set; }
    }
}
