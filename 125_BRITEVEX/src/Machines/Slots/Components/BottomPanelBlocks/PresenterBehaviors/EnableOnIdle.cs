/*
 * Wraps another presenter so that its item is enabled only while the reels are idle. The item
 * starts disabled, is enabled on StartIdle and is disabled on StopIdle. Dispose detaches both
 * handlers and disposes the wrapped presenter.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.PresenterBehaviors
{
    internal class EnableOnIdle: IBottomPanelButtonsPresenter
    {
        private readonly IBottomPanelButtonsPresenter _presenter;
        private readonly IReelStateProvider _stateProvider;

        public EnableOnIdle(IBottomPanelButtonsPresenter presenter, IReelStateProvider stateProvider)
        {
            _presenter = presenter;
            _stateProvider = stateProvider;
            Item = presenter.Item;

            _stateProvider.StartIdle += Item.Enable;
            _stateProvider.StopIdle += Item.Disable;

            // The item stays disabled until the first StartIdle arrives.
            Item.Disable();
        }

        public void Dispose()
        {
            _stateProvider.StartIdle -= Item.Enable;
            _stateProvider.StopIdle -= Item.Disable;
            _presenter.Dispose();
        }

        public BottomPanelItem Item { get; private set; }
    }
}
