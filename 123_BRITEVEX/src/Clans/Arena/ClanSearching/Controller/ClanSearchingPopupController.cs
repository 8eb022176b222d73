/*
 * Drives the clan search popup. OnStart loads the popup's remote assets, creates the view,
 * subscribes to its events and fetches the first page of clans, and only then shows the popup.
 * Each fetch runs behind an overlay: it asks the clans service for matching ids and then for their
 * details. It records the phrase and the server's next offset so that Refresh can page through the
 * same search. Picking a clan opens the clan lobby, and the lobby's result decides whether this
 * popup completes or reloads. Each await is followed by an IsControllerAlive check because the
 * controller may stop while waiting.
 */
using System.Threading.Tasks;
using Autofac;
using Core;
using Linq.Extras;
using Monosyne.Scene.V3.Containers;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.Data;
using SF.Common.FB;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.ClanSearching.View;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Notifications;
using XLog;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.Logging;

namespace BRITEVEX.Clans.Arena.ClanSearching.Controller
{
	public class ClanSearchingPopupController: UIControllerWithResultBase<ClanControllerResult>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("ClanSearchingPopupController");

		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly IClansService _clansService;

		private readonly IOpenClanLobbyPopupCommand _openClanLobbyPopupCommand;
		private readonly OpenOopsPopupCommand _openOopsPopupCommand;

		private SearchingClanPopup _searchingClanPopup;
		/// <summary>
		/// Offset returned by the last successful id search. A value of 0 means there is no further
		/// page. Refresh reuses it together with _currentSearchText.
		/// </summary>
		private int _nextSearchOffset = 0;
		private string _currentSearchText = string.Empty;

		public ClanSearchingPopupController(IUIFactory uiFactory
			, IOverlayFactory overlayFactory
			, IRemoteAssetsHandler assetsHandler
			, IClansService clansService
			, IOpenClanLobbyPopupCommand openClanLobbyPopupCommand
			, OpenOopsPopupCommand openOopsPopupCommand)
			: base(uiFactory, overlayFactory)
		{
			_assetsHandler = assetsHandler;
			_clansService = clansService;
			_openClanLobbyPopupCommand = openClanLobbyPopupCommand;
			_openOopsPopupCommand = openOopsPopupCommand;

		}

		protected override void OnInitialize()
		{
		}

		protected override async void OnStart()
		{
			_searchingClanPopup = await GetClanJoiningPopup();

			// If the popup could not be created or the controller has stopped, the controller ends
			// with Closed. A popup created after the stop is disposed here.
			if (_searchingClanPopup == null || !IsControllerAlive)
			{
				_searchingClanPopup?.Dispose();
				Complete(ClanControllerResult.Closed);
				return;
			}

			InitPopupListeners();

			var model = await GetClanList();

			// On an error, GetClanList has already shown the Oops popup, so the controller just
			// closes.
			if (!IsControllerAlive || model == ClanListModel.WithError)
			{
				Complete(ClanControllerResult.Closed);
				return;
			}

			UpdateClanList(model);

			ViewContext.Show( _searchingClanPopup, StopToken );
		}

		private void InitPopupListeners()
		{
			_searchingClanPopup.CloseClicked += OnCloseClicked;
			_searchingClanPopup.BackButtonClicked += OnBackButtonClicked;
			_searchingClanPopup.ClanItemClicked += OnClanItemClicked;
			_searchingClanPopup.SearchDone += OnSearchDone;
			_searchingClanPopup.RefreshClicked += OnRefreshClicked;
		}

		private async void OnRefreshClicked()
		{
			// Refresh loads the next page of the current search. For example, with the phrase
			// "clan" and a next offset of 20, it requests ids for "clan" starting at 20.
			var model = await GetClanList(_currentSearchText, _nextSearchOffset);

			if (!IsControllerAlive || model == ClanListModel.WithError)
			{
				return;
			}

			UpdateClanList(model);
		}

		private void RemovePopupListeners()
		{
			_searchingClanPopup.CloseClicked -= OnCloseClicked;
			_searchingClanPopup.BackButtonClicked -= OnBackButtonClicked;
			_searchingClanPopup.ClanItemClicked -= OnClanItemClicked;
			_searchingClanPopup.SearchDone -= OnSearchDone;
			_searchingClanPopup.RefreshClicked -= OnRefreshClicked;
		}

		private async Task<ClanListModel> GetClanList(string phrase = "", int offset = 0)
		{
			// The phrase is stored before the request is sent, so even a failed search becomes the
			// phrase that Refresh reuses.
			_currentSearchText = phrase;

			using (OverlayFactory.Show(ViewContext))
			{
				// The overlay stays up for both service calls and is removed when the using block
				// exits, on every return path.
				var clanDtoList = await _clansService.FindClansIds(phrase, offset);

				if (!IsControllerAlive)
				{
					return ClanListModel.Empty;
				}

				if (clanDtoList == FoundClansDto.WithError)
				{
					await _openOopsPopupCommand.Execute(this);

					return ClanListModel.WithError;
				}

				// On no results the offset is reset and the refresh button is hidden.
				if (clanDtoList.clansIds.IsNullOrEmpty())
				{
					_nextSearchOffset = 0;
					_searchingClanPopup.SetVisibilityRefreshButton(false);
					return ClanListModel.Empty;
				}

				_nextSearchOffset = clanDtoList.nextOffset;

				// The refresh button shows only when the server reports a positive next offset,
				// for example 20 after a first page. It stays hidden when the offset is 0.
				_searchingClanPopup.SetVisibilityRefreshButton(_nextSearchOffset > 0);

				var clanListModel = await _clansService.GetClanInfoList(clanDtoList.clansIds);

				if (!IsControllerAlive)
				{
					return ClanListModel.Empty;
				}

				if (clanListModel == ClanListModel.WithError)
				{
					await _openOopsPopupCommand.Execute(this);

					return ClanListModel.WithError;
				}
                
				return clanListModel;
			}
		}

		protected async void OnSearchDone(string phrase)
		{
			var model = await GetClanList(phrase);

			if (!IsControllerAlive || model == ClanListModel.WithError)
			{
				return;
			}

			UpdateClanList(model);
		}

		private async Task<SearchingClanPopup> GetClanJoiningPopup()
		{
			var loaded = await _assetsHandler.RequestAndWait("clan_searching_popup", StopToken, ViewContext, OverlayFactory);

			if (!loaded)
			{
				Log.Error(LogCategory.Feature | LogCategory.Api, "Clans joining popup assets weren't loaded");

				return null;
			}

			if (!IsControllerAlive)
			{
				return null;
			}

			var popup = await UIFactory.CreateAndInitializeAsync<SearchingClanPopup>(StopToken);

			return popup;
		}

		private void UpdateClanList (ClanListModel clanListModel)
		{
			_searchingClanPopup.UpdateClanScrollData(clanListModel.Clans);
		}

		protected async void OnClanItemClicked(string clanId)
		{
			// The lobby is told it was opened from the icon when the search box is empty, and from
			// search otherwise.
			ClanLobbyOpeningSource openingSource = (_searchingClanPopup.SearchText.Length == 0) ? ClanLobbyOpeningSource.Icon : ClanLobbyOpeningSource.Search;
			
			var result = await _openClanLobbyPopupCommand.Execute(this, clanId, ClanUserRole.None, openingSource, ClanNavigationType.MyClan);

			if (!IsControllerAlive)
			{
				return;
			}

			await HandleClanLobbyResult(result);
		}

		private async Task HandleClanLobbyResult(OperationResult<ClanControllerResult> result)
		{
			// If the lobby did not complete, the search popup stays as it is.
			if (!result.IsCompleted)
			{
				return;
			}

			// Joined and Closed complete this controller with the same result. Error reloads the
			// unfiltered first page, which also clears the stored phrase. Any other result, such
			// as BackToPreviousScreen, leaves the popup open.
			switch (result.Result)
			{
				case ClanControllerResult.Joined:
					Complete(result.Result);
					break;

				case ClanControllerResult.Error:
				{
					var model = await GetClanList();

					if (!IsControllerAlive || model == ClanListModel.WithError)
					{
						return;
					}

					UpdateClanList(model);

					break;
				}

				case ClanControllerResult.Closed:
					Complete(result.Result);
					break;
			}
		}

		private void OnCloseClicked()
		{
			Complete(ClanControllerResult.Closed);
		}

		private void OnBackButtonClicked()
		{
			Complete(ClanControllerResult.BackToPreviousScreen);
		}

		protected override void OnStop()
		{
			// The popup is null if OnStart never created it, so listeners are removed and the
			// popup disposed only when it exists.
			if (_searchingClanPopup != null)
			{
				RemovePopupListeners();
				_searchingClanPopup.Dispose();
			}
		}

		protected override void OnDispose()
		{
		}
	}
}
