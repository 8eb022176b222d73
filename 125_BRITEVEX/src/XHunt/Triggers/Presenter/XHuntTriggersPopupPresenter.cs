/*
 * Drives the triggers popup. It shows an overlay, loads data and then dynamic assets through the
 * interactor, adds the header, scroll and bottom panel child presenters, and shows the view as a
 * modal. The chain runs LoadData, LoadDynamicAssets, ShowPopup and Complete in order. Any
 * exception hides the overlay and shows an error presenter. A "PassPurchased" bus event completes
 * the presenter early, and that subscription is released in OnDispose.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.XHunt.Arena.Common;
using BRITEVEX.XHunt.Arena.Presenter;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.Triggers.Utils;
using BRITEVEX.XHunt.Triggers.View;
using BRITEVEX.Viper;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.XHunt.Triggers.Interactor;

namespace BRITEVEX.XHunt.Triggers.Presenter
{
    internal class XHuntTriggersPopupPresenter : PresenterBase<Unit>
    {
        /// <summary>
        /// Delay passed to the delay wrapper after the background is set and before the child
        /// presenters are added.
        /// </summary>
        private const int InitializationDelay = 400;
        
        private readonly IViewContext _viewContext;
        private readonly IXHuntTriggersView _view;
        private readonly IXHuntTriggersInteractor _interactor;
        private readonly IOverlay _overlay;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IEventBusService _busService;
        /// <summary>
        /// Bus subscription made in OnInitialize. It is null before that, so OnDispose uses
        /// DisposeIfNotNull.
        /// </summary>
        private IDisposable _passPurchasedSub;

        public XHuntTriggersPopupPresenter(
            IViewContext viewContext,
            IXHuntTriggersView view,
            IXHuntTriggersInteractor interactor,
            IOverlay overlay,
            IDelayWrapper delayWrapper,
            IEventBusService busService)
        {
            _viewContext = viewContext;
            _view = view;
            _interactor = interactor;
            _overlay = overlay;
            _delayWrapper = delayWrapper;
            _busService = busService;
        }
        
        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            // The subscription is made before loading starts, so a purchase during loading, during
            // the delay or while the modal is open still completes the presenter.
            _passPurchasedSub = _busService.SubscribeSimple("BRITEVEX.XHunt", "PassPurchased", OnPassPurchased);
            Observable.FromAsync(() => _interactor.LoadData(DisposeToken))
                .Then(data => _interactor.LoadDynamicAssets(data, DisposeToken), DisposeToken)
                .Then(ShowPopup, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            return CompletedTask;
        }
        
        /// <summary>
        /// Completes the presenter at whatever stage the load chain has reached. ShowPopup checks
        /// Completed after its delay so it does not build children afterwards.
        /// </summary>
        private void OnPassPurchased()
        {
            Complete(Unit.Nothing);
        }
        
        protected override void OnDispose()
        {
            _passPurchasedSub.DisposeIfNotNull();
        }
        
            
        /// <summary>
        /// If the assets failed to load, this hides the overlay and returns at once.
        /// </summary>
        private async Task<Unit> ShowPopup(bool assetLoaded)
        {
            if (!assetLoaded)
            {
                _overlay.HideOverlay();
                return Monosyne.Unit.Nothing;
            }

            _view.SetBackground(_interactor.TriggersBackgroundAssetUrl);

            await _delayWrapper.Delay(InitializationDelay);

            // The presenter may already have completed during the delay, for example through
            // OnPassPurchased. Returning here skips adding the children and showing the modal.
            if(Completed)
                return Unit.Nothing;
            
            var headerParams = new XHuntArenaHeaderParameters(false);
            AddChild<XHuntArenaHeaderPresenter, IXHuntArenaHeaderView, XHuntArenaHeaderParameters>(_view.Header,headerParams);
            AddChild<XHuntTriggersScrollPresenter, IXHuntTriggersScrollView>(_view.TriggersScroll);
            AddChild<XHuntTriggersBottomPanelPresenter, IXHuntTriggersBottomPanelView>(_view.BottomPanel);
            // On this path the overlay is hidden only after all three child presenters have been added, just
            // before the modal is shown.
            _overlay.HideOverlay();
            
            // Waits until the modal closes or DisposeToken is cancelled. The modal's bool result
            // is dropped and the method returns Unit.Nothing.
            await _viewContext.ShowModal<bool, AbstractNode>(_view, DisposeToken);
            
            return Unit.Nothing;
        }
        
        /// <summary>
        /// Hides the overlay even if ShowPopup already hid it, shows the error presenter and, once
        /// that finishes, completes with Unit.Nothing.
        /// </summary>
        private Task<Unit> OnException(Exception ex)
        {
            _overlay.HideOverlay();
            return AddChild<BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter.ErrorPresenter, Exception>(ex).Observe()
                .Then(() => Complete(Unit.Nothing), DisposeToken);
        }
    }
}
