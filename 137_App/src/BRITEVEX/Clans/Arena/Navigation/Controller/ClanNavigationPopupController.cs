// The clan navigation popup (BRITEVEX.Clans.Arena.Navigation.Controller.ClanNavigationPopupController, which 123's
// OpenClanLobbyPopupCommand runs with the clan, the player's role, where the lobby was opened from and the page to begin
// on): builds the popup with its bar (IClanNavigationPopupProvider), shows it and opens the first page; My Clan is the
// clan lobby (ClanLobbyContentController in the page's holder), the other pages run their click-action command
// (IClanNavigationClickActionCommand of the page's type), with the clan's lobby model loaded first when no page has loaded it. It completes when the player closes it (Closed) or when a page
// ends with a result that ends the navigation (ClanNavigationConfig.ForceCompleteResults: left, created, joined, ...),
// and as closed when the lobby cannot be had (its clan not found, after its error popup).
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Lobby.Controller;
using BRITEVEX.Clans.Arena.Lobby.Controller.Model;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;
using BRITEVEX.Clans.Arena.Navigation.Config;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Clans.Arena.Navigation.View;
using BRITEVEX.Clans.Arena.Navigation.View.Builder;
using BRITEVEX.Clans.Arena.Navigation.View.Presenter;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using XLog;

namespace BRITEVEX.Clans.Arena.Navigation.Controller
{
    public class ClanNavigationPopupController : UIControllerWithResultBase<ClanControllerResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanNavigationPopupController));

        private readonly IClanNavigationPopupProvider _popupProvider;
        private readonly IControllerFactory _controllerFactory;
        private readonly IClanLobbyService _clanLobbyService;
        private readonly IEnumerable<IClanNavigationClickActionCommand> _clickActionCommands;
        private readonly string _cacheToken = Guid.NewGuid().ToString();

        private string _clanId;
        private ClanUserRole _clanUserRole;
        private ClanLobbyOpeningSource _lobbyOpeningSource;
        private ClanNavigationType _beginLobbyContent = ClanNavigationType.MyClan;
        private IClanNavigationPopupPresenter _presenter;

        public ClanNavigationPopupController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IClanNavigationPopupProvider popupProvider, IControllerFactory controllerFactory, IClanLobbyService clanLobbyService,
            IEnumerable<IClanNavigationClickActionCommand> clickActionCommands)
            : base(uiFactory, overlayFactory)
        {
            _popupProvider = popupProvider;
            _controllerFactory = controllerFactory;
            _clanLobbyService = clanLobbyService;
            _clickActionCommands = clickActionCommands;
        }

        public void WithData(string clanId, ClanUserRole clanUserRole, ClanLobbyOpeningSource lobbyOpeningSource,
            ClanNavigationType beginLobbyContent)
        {
            _clanId = clanId;
            _clanUserRole = clanUserRole;
            _lobbyOpeningSource = lobbyOpeningSource;
            _beginLobbyContent = beginLobbyContent;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            _clanLobbyService.WithClanId(_clanId);
            try
            {
                using (OverlayFactory.Show(ViewContext))
                    _presenter = await _popupProvider.BuildPopup(new ClanNavigationMainData(_clanId, _clanUserRole, StopToken), true);
            }
            catch (Exception e)
            {
                Log.Error("Clans: the navigation popup could not be built", e);
                if (IsControllerAlive)
                    Complete(ClanControllerResult.Error);
                return;
            }
            if (!IsControllerAlive)
                return;

            _presenter.ClosedButtonClicked += () => Finish(ClanControllerResult.Closed);
            _presenter.NavigationButtonClicked += OpenPage;
            var shown = this.ShowPopup((ClanNavigationPopup)_presenter.View);
            _presenter.ExternalContentChange(_beginLobbyContent);
            await shown;
            Finish(ClanControllerResult.Closed);
        }

        private async void OpenPage(ClanNavigationContentViewModel content)
        {
            if (content.ContentType == ClanNavigationType.MyClan)
            {
                OpenLobby(content);
                return;
            }
            var command = _clickActionCommands.FirstOrDefault(c => c.Type == content.ContentType);
            if (command == null)
            {
                Log.Warn($"Clans: no action for the navigation page {content.ContentType}");
                return;
            }
            // The pages read the clan and its members from the lobby's model, which only the lobby loads: a popup that
            // begins on another page (the wall) loads it first.
            if (_clanLobbyService.ClanLobbyModel == ClanLobbyModel.Empty)
            {
                using (OverlayFactory.Show(ViewContext))
                    await _clanLobbyService.RefreshClanLobbyModel();
                if (!IsControllerAlive)
                    return;
            }
            var result = await command.Execute(new NavigationClickActionModel(this, _clanLobbyService, content, _cacheToken));
            OnPageResult(result);
        }

        private async void OpenLobby(ClanNavigationContentViewModel content)
        {
            var incomingData = new ClanLobbyIncomingData(_lobbyOpeningSource, _clanId, _clanUserRole, ViewContext, null,
                _clanLobbyService, _cacheToken);
            var lobby = _controllerFactory.CreateEx<ClanLobbyContentController>(incomingData).WithContext(ViewContext).Build();
            lobby.ControllerResult += OnPageResult;
            lobby.ChangeContent += type => _presenter.ExternalContentChange(type);
            content.DisposeToken.Register(() =>
            {
                RemoveController(lobby);
                lobby.Dispose();
            });
            AddController(lobby);
            // A lobby whose page the player left while it loaded answers Error too: only a lobby still shown ends the popup.
            if (await lobby.CreateAndAddContent(content.Holder) == ExecutionResult.Error && !content.DisposeToken.IsCancellationRequested)
                Finish(ClanControllerResult.Closed);
        }

        private void OnPageResult(ClanControllerResult result)
        {
            if (ClanNavigationConfig.ForceCompleteResults.Contains(result))
                Finish(result);
        }

        private void Finish(ClanControllerResult result)
        {
            if (!IsControllerAlive || Result.IsCompleted)
                return;
            _presenter?.View.ClosePopup();
            Complete(result);
        }
    }
}
