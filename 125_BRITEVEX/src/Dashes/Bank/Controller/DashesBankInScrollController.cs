/*
 * Puts the bank item into the Dashes scroll. OnStart creates the presenter and view, gives them
 * the current bank model, registers the presenter with DashesBankViewProvider and calls
 * CompleteLoad. Model updates are applied only after any running open animation ends, using
 * _animationTcs as a gate: a PlayCompleteAnimation bus message closes it and the finished
 * animation opens it again. The info button opens DashesBarInfoPopupController in a child view
 * context. OnDispose releases the view, the provider entry and the bus subscription.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Facebook.Common;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Dashes.Bank.Service;
using BRITEVEX.Dashes.Bank.View.Scroll;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Controller;
using XLog;

namespace BRITEVEX.Dashes.Bank.Controller
{
    public class DashesBankInScrollController : DashesSubFeatureControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesBankInScrollController));
        
        private readonly IDashesBankService _dashesBankService;
        private readonly DashesBankViewProvider _viewProvider;
        private readonly Presenters.Presenter.IPresenterFactory _presenterFactory;
        private readonly IControllerRunner _controllerRunner;
        private readonly IDisposable _subscription;
        
        private DashesBankScrollItemPresenter _bankPresenter;
        /// <summary>
        /// Gate awaited by OnModelUpdated. It is completed in the constructor, so updates pass
        /// straight through until an animation is requested.
        /// </summary>
        private TaskCompletionSource<Unit> _animationTcs = new TaskCompletionSource<Unit>();

        public DashesBankInScrollController(IDashesBankService dashesBankService, DashesBankViewProvider viewProvider,
            Presenters.Presenter.IPresenterFactory presenterFactory, IControllerRunner controllerRunner,
            IEventBusSubscriber eventBusSubscriber)
        {
            _dashesBankService = dashesBankService;
            _viewProvider = viewProvider;
            _presenterFactory = presenterFactory;
            _controllerRunner = controllerRunner;
            _subscription = eventBusSubscriber.SubscribeSimple("BRITEVEX.Dashes.Bar",
                "PlayCompleteAnimation", OnShowCompleteAnimation);
            _animationTcs.TrySetResult(Unit.Nothing);
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            _bankPresenter =
                await _presenterFactory.CreateWithViewAsync<DashesBankScrollItemPresenter,
                    DashesBankScrollItemView>(
                    StopToken);

            // CompleteLoad is still called on this failure path, so nothing awaiting this
            // controller's load is left waiting; DashesBankMainController awaits its LoadTask.
            if (!IsControllerAlive || _bankPresenter == null)
            {
                Log.Error($"Failed to initialize. Presenter is null {_bankPresenter == null}");
                _bankPresenter?.ViewContainer.DisposeIfNotNull();
                CompleteLoad();
                return;
            }
            
            _bankPresenter.ShowInfoClicked += OnShowInfoClicked;
            _bankPresenter.SetModel(_dashesBankService.DashesBankModel);
            _viewProvider.SetView(_bankPresenter);
            _dashesBankService.BankModelUpdated += OnModelUpdated;
            CompleteLoad();
        }

        private async void OnShowInfoClicked()
        { 
            Log.Info("ShowInfo clicked.");
            using (var context = ViewContext.CreateChild())
                await _controllerRunner.Run<DashesBarInfoPopupController, DashesPopupResult>(
                    this, null, null, context);
        }
        
         private async void OnModelUpdated()
         {
             Log.Info("Model Updated waiting for animation to finish.");
             // Awaits whichever gate is current when the update arrives: if an animation has
             // started, the new model is shown only after it ends.
             await _animationTcs.Task;
             
             // The controller may have been stopped or disposed during the wait. OnDispose
             // completes the gate, so such waits resume and reach this check.
             if (!IsControllerAlive)
                 return;
             
             Log.Info("Wait complete.");
             _bankPresenter.SetModel(_dashesBankService.DashesBankModel);
         }
        
        private async void OnShowCompleteAnimation()
        {
            Log.Info("ShowCompleteAnimation requested");
            // The new source is kept in a local so that this animation completes its own gate,
            // even if a later request has already replaced the field.
            var animationTcs = new TaskCompletionSource<Unit>();
            _animationTcs = animationTcs;
            await _bankPresenter.PlayOpenAnimation();
            animationTcs.TrySetResult(Unit.Nothing);
        }

        protected override void OnStop()
        {
            if (_bankPresenter != null)
            {
                _bankPresenter.ShowInfoClicked -= OnShowInfoClicked;
            }
            _dashesBankService.BankModelUpdated -= OnModelUpdated;
        }

        protected override void OnDispose()
        {
            _animationTcs.TrySetResult(Unit.Nothing);
            _bankPresenter?.Node?.DisposeIfNotNull();
            _viewProvider.Clear();
            _subscription.DisposeIfNotNull();
        }
    }
}
