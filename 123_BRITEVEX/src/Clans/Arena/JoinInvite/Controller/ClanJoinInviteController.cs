/*
 * Controls the clan join invite popup: on start it downloads the popup's remote assets, creates
 * the popup and its presenter, shows the popup and starts its entrance animation. A failed
 * download shows the Oops popup and completes at once. The quick-join and clan-search buttons,
 * relayed through the presenter, each run their command as a child flow and then complete the
 * controller, and completion also follows once the shown popup yields its result. OnStop disposes
 * the popup and unsubscribes from the presenter.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.API.InviteJoin;
using BRITEVEX.Clans.Arena.Analytics;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Interfaces.Command;
using BRITEVEX.Clans.Arena.JoinInvite.View;
using BRITEVEX.Clans.Arena.JoinInvite.View.Presenter;
using BRITEVEX.Clans.Arena.References.Analytics;
using Monosyne;
using Monosyne.Components;
using SF.Common;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.References;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Clans.Arena.JoinInvite.Controller
{
    public class ClanJoinInviteController : UIControllerWithResultBase
    {
        private static Logger Log => LogManager.Default.GetLogger(nameof(ClanJoinInviteController));
        
        /// <summary>
        /// Taken from the parameters and passed to the popup to choose its alternate ask text.
        /// </summary>
        private readonly bool _isProgressMapTxt;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;
        private readonly IQuickJoinToClanCommand _quickJoinToClanCommand;
        private readonly IOpenClanArenaSearchingPopupCommand _openClanArenaSearchingPopupCommand;
        /// <summary>
        /// Both stay null until InitPopup runs, which is why OnStop checks them before use.
        /// </summary>
        private ClanJoinInvitePopup _popup;
        private ClanInviteJoinPresenter _presenter;

        public ClanJoinInviteController(ClanJoinInviteControllerParameters parm, IRemoteAssetsHandler assetsHandler, 
            IPresenterFactory presenterFactory, OpenOopsPopupCommand openOopsPopupCommand, UIFactory uiFactory,
            IOverlayFactory overlayFactory, IQuickJoinToClanCommand quickJoinToClanCommand,
            IOpenClanArenaSearchingPopupCommand openClanArenaSearchingPopupCommand) : 
            base(uiFactory, overlayFactory)
        {
            _isProgressMapTxt = parm._isProgressMapTxt;
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _openOopsPopupCommand = openOopsPopupCommand;
            _quickJoinToClanCommand = quickJoinToClanCommand;
            _openClanArenaSearchingPopupCommand = openClanArenaSearchingPopupCommand;
        }
        
        public override bool HasFastInitialization => true;
        
        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Each step is followed by an aliveness check because the controller can be stopped while
        /// assets download or the popup is created.
        /// </summary>
        protected override async void OnStart()
        {
            if (!await LoadPopupResource() || !IsControllerAlive)
            {
                return;
            }
            
            await InitPopup();
            if (!IsControllerAlive)
            {
                return;
            }
            
            // ShowPopup is not awaited, so the animation starts right after the show call is
            // issued rather than after ShowPopup finishes.
            ShowPopup();
            _presenter.StartShowingAnimation();
        }

        private async Task ShowPopup()
        {
            var showingBehavior = SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.EmptyShowingBehavior();
            // Awaits until the shown popup yields its result, then completes the controller with
            // Nothing.
            await ViewContext.Show<Monosyne.Unit, Monosyne.Scene.V3.AbstractNode>(_popup, StopToken, showingBehavior);
            
            Complete(Monosyne.Unit.Nothing);
        }
        
        private async Task<bool> LoadPopupResource()
        {
            bool isAssetsAvailable;
            using (OverlayFactory.Show(ViewContext))
            {
                // Requests the clan_invitejoin_popup asset bundle and waits for it under a loading
                // overlay, with StopToken able to cancel the wait.
                isAssetsAvailable = await _assetsHandler.RequestAndWait("clan_invitejoin_popup", StopToken, ViewContext, OverlayFactory);
            }

            // On failure with a live controller the Oops popup is shown and awaited before
            // completing; the false return makes OnStart stop before creating the popup.
            if (!isAssetsAvailable && IsControllerAlive)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clan questions popup assets weren't loaded.");
                
                await _openOopsPopupCommand.Execute(this);
                Complete(Monosyne.Unit.Nothing);
            }
            
            return isAssetsAvailable;
        }
        
        private async Task InitPopup()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                // If the controller stops during creation, _popup is left assigned while the
                // presenter and its handlers stay unset.
                _popup = await UIFactory.CreateAndInitializeAsync<ClanJoinInvitePopup>(StopToken);
                if (!IsControllerAlive)
                {
                    return;
                }

                _popup.WithAskForText(_isProgressMapTxt);
                // The presenter subscribes to the popup's button events in its constructor and
                // re-raises them, so the controller listens only to the presenter.
                _presenter = _presenterFactory.Create<ClanInviteJoinPresenter, IClanJoinInvitePopup>(_popup);
                _presenter.QuickJoinToClanClicked += OnQuickJoinToClanClicked;
                _presenter.ClanSearchingClicked += OnClanSearchingClicked;
            }
        }
        
        /// <summary>
        /// The controller completes after the quick-join command finishes, whatever that command
        /// returned.
        /// </summary>
        private async void OnQuickJoinToClanClicked()
        {
            await _quickJoinToClanCommand.Execute(this);
            Complete(Monosyne.Unit.Nothing);
        }
        
        /// <summary>
        /// The controller completes after the clan search popup closes, whatever it returned.
        /// </summary>
        private async void OnClanSearchingClicked()
        {
            await _openClanArenaSearchingPopupCommand.Execute(this);
            Complete(Monosyne.Unit.Nothing);
        }

        /// <summary>
        /// Handlers are removed so presenter events raised after stopping no longer reach this
        /// controller.
        /// </summary>
        protected override void OnStop()
        {
            _popup?.Dispose();
            if (_presenter != null)
            {
                _presenter.QuickJoinToClanClicked -= OnQuickJoinToClanClicked;
                _presenter.ClanSearchingClicked -= OnClanSearchingClicked;
            }
        }

        protected override void OnDispose()
        {
        }
    }

    /// <summary>
    /// Carries the text flag from ShowClanJoinInviteCommand into the controller's constructor.
    /// </summary>
    public class ClanJoinInviteControllerParameters
    {
        public bool _isProgressMapTxt;

        public ClanJoinInviteControllerParameters(bool isProgressMapTxt)
        {
            _isProgressMapTxt = isProgressMapTxt;
        }
    }
}
