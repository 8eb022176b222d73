/*
 * Shows a baccarat view as a popup and manages a rules panel that can be opened inside it.
 * ShowBaccaratPopup wires the view's more-info and back events, switches the context to the view's
 * next frame pass and shows the popup with the model. It waits until the popup closes, then
 * unwires the events and disposes any rules panel still open. OnMoreInfo loads the rules panel
 * into the view's "info_holder" container, and OnBackButton closes that panel first, closing the
 * whole view only when no panel is open. Derived classes must assign ResourceProvider before
 * initialization, because OnInitialize requests assets through it.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.Baccarat.Context;
using BRITEVEX.Baccarat.Model;
using BRITEVEX.Baccarat.Service;
using BRITEVEX.Baccarat.UI;
using BRITEVEX.Baccarat.UI.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.TextResources;
using static BRITEVEX.AutofacExtensions.Controllers.ControllerExtensions;
using Unit = Monosyne.Unit;

namespace BRITEVEX.Baccarat.Controller
{
    public abstract class BaccaratControllerBase : UIControllerWithResultBase<bool>
    {
        protected readonly IBaccaratService BaccaratService;
        protected readonly IObservableMachineViewContext ObservableViewContext;
        /// <summary>
        /// Assigned by derived classes, not by this constructor, and it must be set before
        /// OnInitialize runs.
        /// </summary>
        protected IBaccaratGameResourceProvider ResourceProvider;
        protected Config.IBaccaratConfig Config;
        /// <summary>
        /// Starts as BaccaratGameModel.Empty, and derived classes replace it with the model they
        /// were given or loaded.
        /// </summary>
        protected BaccaratGameModel GameModel;
        
        private readonly IBaccaratContext _context;

        /// <summary>
        /// Rules panel currently shown inside the view, or null. Whether it is set decides if the
        /// back button closes the panel or the whole view.
        /// </summary>
        private BaccaratRulesView _rulesView;

        protected BaccaratControllerBase(IUIFactory uiFactory,
                                         IOverlayFactory overlayFactory,
                                         IBaccaratService baccaratService,
                                         IObservableMachineViewContext observableViewContext,
                                         IBaccaratContext context)
            : base(uiFactory, overlayFactory)
        {
            BaccaratService = baccaratService;
            ObservableViewContext = observableViewContext;
            _context = context;
            GameModel = BaccaratGameModel.Empty;
        }

        protected override void OnInitialize()
        {
            ResourceProvider.RequestAssets();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected async Task ShowBaccaratPopup(BaccaratGameModel model,
                                               BaccaratViewBase baccaratView,
                                               bool useObservableViewContext,
                                               bool showCoinAnimation)
        {
            // An empty model is never shown: the view is disposed at once and the method returns.
            if(model != BaccaratGameModel.Empty)
            {
                // Local functions keep one closure, so the delegates removed after the popup
                // closes compare equal to the ones added here.
                void MoreInfoAction() => OnMoreInfo(baccaratView);
                void BackButtonAction() => OnBackButton(baccaratView);

                baccaratView.OnMoreInfoRequested += MoreInfoAction;
                baccaratView.OnBackButtonClicked += BackButtonAction;

                // The popup is shown only after the switch to the view's next frame pass has
                // completed.
                await _context.SwitchContextTo(baccaratView.Game.NextFrameActionPass);

                // This await returns only once the popup closes. The flag chooses between the
                // shared observable context and this controller's own context.
                await this.ShowPopup(baccaratView.WithData(model, showCoinAnimation),
                                     useObservableViewContext ? ObservableViewContext.ViewContext : ViewContext,
                                     SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());

                baccaratView.OnMoreInfoRequested -= MoreInfoAction;
                baccaratView.OnBackButtonClicked -= BackButtonAction;

                // A rules panel still open when the popup closes is disposed here, so it does not
                // outlive the view.
                if(_rulesView != null)
                {
                    if(!_rulesView.IsDisposed)
                    {
                        _rulesView.Dispose();
                    }

                    _rulesView = null;
                }
            }
            else
            {
                baccaratView.Dispose();
            }
        }

        /// <summary>
        /// Back closes the rules panel when one is open, and otherwise closes the whole baccarat
        /// view with an empty result.
        /// </summary>
        private void OnBackButton(BaccaratViewBase baccaratView)
        {
            if(_rulesView != null)
            {
                CloseInfo();
            }
            else
            {
                baccaratView.DoClose(Unit.Nothing);
            }
        }

        /// <summary>
        /// Does nothing while a rules panel exists. Otherwise it creates one and attaches it only
        /// if the controller is still alive after the await.
        /// </summary>
        private async void OnMoreInfo(BaccaratViewBase baccaratView)
        {
            if(_rulesView != null)
            {
                return;
            }

            _rulesView = await ResourceProvider.CreateBaccaratRules();

            if(IsControllerAlive && _rulesView != null)
            {
                var container = baccaratView.BfSearch<ContainerNode>("info_holder");

                _rulesView.OnCloseInfoRequested += CloseInfo;

                container.AddChild(_rulesView);
            }
        }

        /// <summary>
        /// Clears the field before awaiting Close, so OnBackButton and repeated calls already see
        /// no panel. After closing, the panel is detached from its parent and disposed unless it is
        /// already disposed.
        /// </summary>
        private async void CloseInfo()
        {
            if(_rulesView == null)
            {
                return;
            }

            var rulesView = _rulesView;
            _rulesView = null;

            rulesView.OnCloseInfoRequested -= CloseInfo;
            await rulesView.Close();

            if(IsControllerAlive && rulesView.Parent != null)
            {
                (rulesView.Parent as ContainerNode)?.RemoveChild(rulesView);
            }

            if(!rulesView.IsDisposed)
            {
                rulesView.Dispose();
            }
        }
    }
}
