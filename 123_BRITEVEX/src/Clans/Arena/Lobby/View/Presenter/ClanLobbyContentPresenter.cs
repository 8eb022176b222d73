/*
 * Drives the clan lobby screen. The constructor sets the buttons by the viewer's role, and
 * SetClanData then fills name, logo, tag, description, type, creation date and tier from the clan
 * model. View clicks are re-raised as this class's own events for an outer controller. The
 * join/invite button belongs to the users list presenter: this class pushes an ActionButtonModel's
 * CurrentState to it, and maps that presenter's button clicks back to the Join, CancelJoining or
 * Invite events. Opening the clan info panel fades the rest and arms a touch hook whose Canceled
 * event closes the panel the same way as the close button. SetClanData must run before the info
 * panel or SetClanJoinState is used, because both read the fields it sets.
 */
using System;
using System.Globalization;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Clans.Arena.Lobby.View.Interface;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Lobby.View.Presenter
{
	public class ClanLobbyContentPresenter : PresenterBase<IClanLobbyContent>, IClanLobbyContentPresenter
	{
		public override IHighlightingNodesComponent HighlightingComponent => View.HighlightingComponent;
		public ControlNode ChestsItemHolder => View.ChestsItemHolder;
		public ControlNode BannersHolder => View.BannersHolder;

		/// <summary>
		/// Every event starts with an empty delegate, so raising it with no subscribers does not
		/// throw a null reference.
		/// </summary>
		public event Action BackButtonClicked = delegate { };
		public event Action CopyClanTagClicked = delegate { };
		public event Action LeaveClanClicked = delegate { };
		public event Action EditClanClicked = delegate { };
		public event Action JoinClicked = delegate { };
		public event Action CancelJoiningClicked = delegate { };
		public event Action InviteClicked = delegate { };
		public event Action ShowFadeAll = delegate { };
		public event Action HideFadeAll = delegate { };

		private string _clanDescription;
		private readonly IClanUsersListPresenter _usersListPresenter;
		/// <summary>
		/// Fixed for the presenter's lifetime. It picks the buttons in the constructor and the
		/// description flag passed in SetClanData.
		/// </summary>
		private readonly ClanUserRole _userRole;
		private readonly ISlotomaniaAnalytics _analytics;
		private ClanModel _clanModel;
		private TouchHook _touchHook;
		private ActionButtonModel _userListActionModel;

		public ClanLobbyContentPresenter(PresenterParameters parameters,
			ClanUsersListPresenter usersListPresenter, ClanUserRole userRole, TouchHook.Factory touchHookFactory,
			ISlotomaniaAnalytics analytics)
			: base(parameters)
		{
			_usersListPresenter = usersListPresenter;
			_userRole = userRole;
			_analytics = analytics;
			SetUserRole(_userRole);
			AddTouchHook(touchHookFactory);
			Subscribe();
		}

		private void AddTouchHook(TouchHook.Factory touchHookFactory)
		{
			// The hook covers the main content holder, and its Canceled event goes to the same
			// handler as the close button.
			_touchHook = touchHookFactory(nameof(ClanLobbyContentPresenter), View.MainContentHolder);
			_touchHook.Canceled += OnCloseClanInfoClicked;
		}

		private void Subscribe()
		{
			View.BackButtonClicked += () => BackButtonClicked();
			View.CopyTagClicked += OnCopyClanTagClicked;
			View.OpenClanInfoClicked += OnOpenClanInfoClicked;
			View.CloseClanInfoClicked += OnCloseClanInfoClicked;
			View.LeaveClanClicked += OnLeaveClanClicked;
			View.EditClanClicked += OnEditClanClicked;

			_usersListPresenter.ActionButtonClicked += OnActionButtonClicked;
		}

		public void AddClanUserList(AbstractNode userList)
		{
			View.UserListHolder.AddChild(userList);
		}

		private void Unsubscribe()
		{
			View.CopyTagClicked -= OnCopyClanTagClicked;
			View.OpenClanInfoClicked -= OnOpenClanInfoClicked;
			View.CloseClanInfoClicked -= OnCloseClanInfoClicked;
			View.LeaveClanClicked -= OnLeaveClanClicked;
			View.EditClanClicked -= OnEditClanClicked;

			_usersListPresenter.ActionButtonClicked -= OnActionButtonClicked;
		}

		public void SetClanData(ClanLobbyModel clanLobbyModel, string chestPoints)
		{
			_clanModel = clanLobbyModel.ClanModel;
			// The model is built from the role and the lobby data, and its state is pushed at once
			// so the list's button matches this clan.
			_userListActionModel = new ActionButtonModel(_userRole, clanLobbyModel);
			InvalidateActionButton();

			View.SetClanName(_clanModel.Name);
			// An empty or null logo URL skips the call, so the view keeps whatever logo it already
			// shows.
			if (!string.IsNullOrEmpty(_clanModel.Logo.MediumLogoUrl))
				View.SetClanLogoUrl(_clanModel.Logo.MediumLogoUrl);
			// The clan Id is what is shown as the tag; analytics sends the same Id.
			View.SetClanTag(_clanModel.Id);
			_clanDescription = _clanModel.Description;
			// The flag is true only for a viewer with no role. Opening the info panel passes true
			// and closing it passes false.
			View.SetClanDescription(_clanDescription, _userRole == ClanUserRole.None);
			SetClanType(_clanModel.Type);
			SetClanCreationDate(_clanModel.CreationTsMs);
			View.SetClanTier(_clanModel.MinTierToJoin);
		}

		private void InvalidateActionButton()
		{
			_usersListPresenter.SetActionButtonState(_userListActionModel.CurrentState);
		}

		private void SetClanType(ClanType type)
		{
			// Clan types other than Public and Private leave the view unchanged.
			switch (type)
			{
				case ClanType.Public:
					View.SetClanPublicType();
					break;
				case ClanType.Private:
					View.SetClanPrivateType();
					break;
			}
		}

		private void SetClanCreationDate(long createdTsMs)
		{
			// The timestamp is in milliseconds, and zero or negative hides the date row. Otherwise
			// it is converted to local time, so the day can differ from UTC, and it is formatted
			// with invariant culture so the month is always the English abbreviation.
			if (createdTsMs > 0)
			{
				var creationDateTime = createdTsMs.ToDateTime().ToLocalTime();
				var creationDateText = creationDateTime.ToString("MMM d, yyyy", CultureInfo.InvariantCulture);
				View.SetClanCreationDate(creationDateText);
			}
			else
			{
				View.HideClanCreationDate();
			}
		}

		public void SetClanJoinState(ClanType type, JoinClanState joinClanState)
		{
			// Only private clans change the button. A request-mode state switches it to the
			// request flow, an immediate-mode state cancels that flow, and any other state changes
			// nothing.
			if (type != ClanType.Private) return;
			if (joinClanState == JoinClanState.JoinModeRequest)
			{
				_userListActionModel.RequestToPrivateClan();
				InvalidateActionButton();
			}
			if (joinClanState == JoinClanState.JoinModeImmediate)
			{
				_userListActionModel.CancelRequestToPrivateClan();
				InvalidateActionButton();
			}
		}

		private void SetUserRole(ClanUserRole userRole)
		{
			switch (userRole)
			{
				case ClanUserRole.Member:
					View.HideBackButton();
					View.ShowLeaveButton();
					break;
				case ClanUserRole.Owner:
					View.HideBackButton();
					View.ShowLeaveAndEditButton();
					break;
				// Covers None and every other role not listed above: preview mode, with the back
				// button left as the view sets it.
				default:
					View.ShowPreviewMode();
					break;
			}
		}

		private void OnCopyClanTagClicked()
		{
			View.ShowTagCopiedNotification();
			CopyClanTagClicked();
		}

		/// <summary>
		/// The hook is armed only after the show animation completes, so touches during the
		/// animation cannot trigger this hook's Canceled close.
		/// </summary>
		private async void OnOpenClanInfoClicked()
		{
			SendAnalytics(MemberClanLobbyUserAction.ClanInfoOpened);
			ShowFadeAll();
			View.SetClanDescription(_clanDescription, true);

			await View.ShowClanInfo();
			// The full-info panel's touch area is excluded, so touches on the panel itself are not
			// treated as a cancel.
			_touchHook.AddIgnoredObjects(View.ClanFullInfoTouch);
			_touchHook.Add();
		}

		public void ShowJoinSentNotification()
		{
			View.ShowJoinSentNotification();
		}

		public void ShowInviteCopiedNotification()
		{
			View.ShowInviteCopiedNotification();
		}

		private void OnCloseClanInfoClicked()
		{
			SendAnalytics(MemberClanLobbyUserAction.ClanInfoClosed);
			// Runs from both the close button and the hook's Canceled event. The hook is removed
			// first so it stops reporting touches while the panel is hidden.
			_touchHook.Remove();
			HideFadeAll();
			View.HideClanInfo();
			View.SetClanDescription(_clanDescription, false);
		}

		private void OnLeaveClanClicked()
		{
			LeaveClanClicked();
		}

		private void OnEditClanClicked()
		{
			EditClanClicked();
		}

		private void OnActionButtonClicked(UserListActionButtonState buttonState)
		{
			// JoinClan and RequestToJoin both raise JoinClicked. Hidden and any other state raise
			// nothing.
			switch (buttonState)
			{
				case UserListActionButtonState.JoinClan:
				case UserListActionButtonState.RequestToJoin:
					JoinClicked();
					break;
				case UserListActionButtonState.CancelRequest:
					CancelJoiningClicked();
					break;
				case UserListActionButtonState.InviteMoreFriends:
					InviteClicked();
					break;
			}
		}

		private void SendAnalytics(MemberClanLobbyUserAction action)
		{
			// Reads _clanModel, so it needs SetClanData to have run first, or it throws a null
			// reference.
			_analytics.LogEvent(ES.MemberClanLobbyUserActionEvent(action.ToString(),
				_clanModel.Id, _clanModel.Type.ToString()));
		}

		protected override void OnViewDispose()
		{
			// The hook is unwired and disposed before the view events are dropped and the base
			// disposal runs.
			if (_touchHook != null)
			{
				_touchHook.Canceled -= OnCloseClanInfoClicked;
				_touchHook.Dispose();
			}
			Unsubscribe();
			base.OnViewDispose();
		}
	}
}
