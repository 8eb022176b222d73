/*
 * Wraps another bottom panel button presenter and reuses its item. The item is locked and disabled
 * while autospins run and restored when they stop. Dispose calls the OnDispose hook, detaches both
 * handlers, then disposes the wrapped presenter.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.PresenterBehaviors
{
    internal class DisableOnAutopins: IBottomPanelButtonsPresenter
    {
        protected readonly IReelStateProvider StateProvider;

        private readonly IBottomPanelButtonsPresenter _presenter;

        public DisableOnAutopins(IBottomPanelButtonsPresenter presenter, IReelStateProvider stateProvider)
        {
            _presenter = presenter;
            StateProvider = stateProvider;
            Item = presenter.Item;

            // Item cannot change after construction, so the delegate removed in Dispose is the
            // same one added here.
            StateProvider.StartAutospins += Item.LockAndDisable;
            StateProvider.StopAutospins += StopAutospins;
        }

        public void Dispose()
        {
            OnDispose();
            StateProvider.StartAutospins -= Item.LockAndDisable;
            StateProvider.StopAutospins -= StopAutospins;
            _presenter.Dispose();
        }

        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// A subclass can override this to change what happens when autospins stop.
        /// </summary>
        protected virtual void StopAutospins()
        {            
            Item.Restore();
        }

        public BottomPanelItem Item { get; private set; }
    }
}
