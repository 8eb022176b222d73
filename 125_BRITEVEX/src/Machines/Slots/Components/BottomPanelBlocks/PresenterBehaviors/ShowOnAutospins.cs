/*
 * Wraps another presenter and shows its item only while autospins run. The item starts hidden, is
 * shown on StartAutospins, and is hidden on both StopAutospins and the aggregator's EndAutoSpin
 * event. Dispose detaches all three handlers and disposes the wrapped presenter.
 */
using System;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.PresenterBehaviors
{
    internal class ShowOnAutospins : IBottomPanelButtonsPresenter
    {
        private readonly IBottomPanelButtonsPresenter _presenter;
        private readonly IReelStateProvider _stateProvider;
        private readonly MachinesEventAggregator _eventAggregator;
        public ShowOnAutospins(IBottomPanelButtonsPresenter presenter, IReelStateProvider stateProvider
            , MachinesEventAggregator eventAggregator)
        {
            _presenter = presenter;
            _stateProvider = stateProvider;
            _eventAggregator = eventAggregator;
            Item = presenter.Item;

            stateProvider.StartAutospins += Item.Show;
            stateProvider.StopAutospins += Item.Hide;
            _eventAggregator.EndAutoSpin.Subscribe(OnEndAutoSpins);

            // Hidden at construction so the item does not appear before the first autospin.
            Item.Hide();
        }

        private void OnEndAutoSpins(bool isStopByUser)
        {
            // The item is hidden whether or not the user stopped the autospins.
            Item.Hide();
        }

        public void Dispose()
        {
            _eventAggregator.EndAutoSpin.Unsubscribe(OnEndAutoSpins);
            _stateProvider.StartAutospins -= Item.Show;
            _stateProvider.StopAutospins -= Item.Hide;
            _presenter.Dispose();
        }

        public BottomPanelItem Item { get; private set; }
    }
}
