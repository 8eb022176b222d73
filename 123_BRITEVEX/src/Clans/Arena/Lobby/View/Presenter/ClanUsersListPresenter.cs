/*
 * Runs the clan members scroll list and its action button. The constructor builds the scroll
 * through ClanUserListScrollBuilder. Each UpdateClanUserList then picks a layout: mascot mode when
 * the models contain a ClanMascotScrollModel, otherwise simple mode with a header and a static
 * background. SetActionButtonState decides where the button lives. In simple mode it is a static
 * view button that shortens the scroll viewport; in mascot mode it is a ClanUserListButtonModel
 * row at the end of the scroll models. Both kinds report clicks through ActionButtonClicked,
 * carrying the last stored state. For owners, each other member's row gets kick and selection
 * handlers.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Utils;
using SF.Common.Utils;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Clans.Arena.Lobby.View.Interface;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;
using BRITEVEX.Clans.Arena.Lobby.View.UserList;
using BRITEVEX.Clans.Arena.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Lobby.View.Presenter
{
	public class ClanUsersListPresenter : PresenterBase<IClanUsersScrollView>, IClanUsersListPresenter
	{
		public event Action<ClanUserModel> KickOutMember = delegate { };
		public event Action<UserListActionButtonState> ActionButtonClicked = delegate { };
		/// <summary>
		/// A new GUID per presenter instance, handed to every mascot container view the scroll
		/// creates.
		/// </summary>
		public string MascotContainerId { get; }

		private readonly ClanUserListScrollPresenter _clanUsersList;
		private readonly ClanUserRole _userRole;
		/// <summary>
		/// A single instance: its state is changed in place, and this same object is the row
		/// appended in mascot mode.
		/// </summary>
		private readonly ClanUserListButtonModel _actionButtonModel = new ClanUserListButtonModel(UserListActionButtonState.Hidden);
		private ClanUserListStateEnum _userListState;
		private UserListActionButtonState _actionButtonState;
		private ClanContentItemModel[] _scrollModels;
		private readonly Size _mascotContainerSize;

		public ClanUsersListPresenter(PresenterParameters parameters, ClanUserRole userRole, ClanUserListScrollBuilder scrollBuilder)
			:base(parameters)
		{
			_userRole = userRole;
			MascotContainerId = Guid.NewGuid().ToString();
			_mascotContainerSize = scrollBuilder.GetMascotScrollItemSize();
			// The same click handler serves the in-scroll button through the builder and the
			// static view button below.
			_clanUsersList = scrollBuilder.Build(View.ClanUsersScrollContainerSize, MascotContainerId, OnActionButtonClicked);
			View.AddClanUsersScroll(_clanUsersList.View);
			_clanUsersList.Scroll += UsersListScrolled;
			View.ActionButtonClicked += OnActionButtonClicked;

		}

		private void OnActionButtonClicked()
		{
			ActionButtonClicked(_actionButtonState);
		}

		private void UsersListScrolled(Vector2D position)
		{
			// Shine alpha follows how much of the mascot item is still visible. With height 400
			// and Y 100, (300*100)/400 = 75 percent, and 2.55*75 = 191.25 gives byte 191. A
			// negative Y counts as 0, and Y at or past the height leaves 0, which is transparent.
			float visiblePercent = 0f;
			if (position.Y < _mascotContainerSize.Height)
			{
				var contentTopHeight = _mascotContainerSize.Height;
				var scrollPosition = position.Y < 0 ? 0 : position.Y;
				visiblePercent = ((contentTopHeight - scrollPosition) * 100) / contentTopHeight;
			}

			View.SetShineColor(new Color(255, 255, 255, (byte)(2.55f * visiblePercent))); //255*percent/100
		}

		private void RefreshScrollHeightWithBottomButton()
		{
			// Shrinks the viewport by the button height, measured from the base height stored in
			// the scroll presenter.
			_clanUsersList.ChangeScrollHeightWithActionButton(View.GetInviteButtonHeight);
		}

		public void UpdateClanUserList(ClanContentItemModel[] viewModels, bool shouldCenteringOwnerInScroll)
		{
			_scrollModels = viewModels;
			// In mascot mode this can replace _scrollModels with a copy that has a button row or
			// an end-background row added, and the next line pushes that adjusted array.
			InitializeFromData(viewModels);
			_clanUsersList.UpdateClanUserScrollData(_scrollModels);
			// Row ids for centring are positions in the full scroll model list, non-user items included.
			var viewModelsArray = _scrollModels.Select(model => model as ClanUserViewModel).Where(model => model != null).ToArray();
			// Keeps only user rows. Each ClanUserViewModel instance stays the same object inside
			// _scrollModels, which is what makes the IndexOf below work.
			SubscribeUsersView(viewModelsArray);

			if (shouldCenteringOwnerInScroll)
			{
				var clanUserViewModel = viewModelsArray.FirstOrDefault(m => m.ClanUserModel.IsOwn);
				if (clanUserViewModel != null)
				{
					// Reference search in the full row list. For rows [mascot, userA, own] the id
					// is 2.
					var itemRowId = Array.IndexOf(_scrollModels, clanUserViewModel);
					_clanUsersList.TryCenteringScrollByRowId(itemRowId);
				}
			}
		}

		private void InitializeFromData(ClanContentItemModel[] viewModels)
		{
			// The presence of any mascot model anywhere in the list selects mascot mode.
			_userListState = viewModels.Any(model => model is ClanMascotScrollModel)
				? ClanUserListStateEnum.Mascot
				: ClanUserListStateEnum.Simple;

			switch (_userListState)
			{
				case ClanUserListStateEnum.Simple:
					View.ShowHeader();
					View.HideMascotShine();
					View.ShowStaticBackground();
					_clanUsersList.ChangePositionY(View.GetTopMarginScrollHeight);
					// The table starts below the top margin. Its height is the container minus
					// both margins: 1000 - 120 - 80 = 800, and that value becomes the scroll's
					// base height.
					_clanUsersList.ChangeTableNodeHeight(View.ClanUsersScrollContainerSize.Height - View.GetTopMarginScrollHeight - View.GetBottomMarginScrollHeight);
					break;
				case ClanUserListStateEnum.Mascot:
					View.HideHeader();
					View.ShowMascotShine();
					View.HideStaticActionButton();
					View.HideStaticBackground();
					_clanUsersList.ChangePositionY(0);
					_clanUsersList.ChangeTableNodeHeight(View.ClanUsersScrollContainerSize.Height);
					break;
				default:
					throw new ArgumentOutOfRangeException("listState", _userListState, null);
			}
			// Reapplies the last button state so it fits the layout just chosen.
			SetActionButtonState(_actionButtonState);
		}

		public void SetMemberCapacity(int current, int total)
		{
			View.SetMemberCapacity(current, total);
		}

		public void SetClanChestsPoints(string points)
		{
			View.SetClanChestsPoints(points);
		}

		public string EmptyClanPointsText => View.EmptyClanPointsText;

		private void SubscribeUsersView(ClanUserViewModel[] usersViewModel)
		{
			// Only owners get per-row handlers, and their own row is skipped.
			if (_userRole != ClanUserRole.Owner)
				return;

			foreach (var viewModel in usersViewModel)
			{
				if (viewModel.ClanUserModel.IsOwn) continue;
				viewModel.KickOutMember += model => { KickOutMember(model); };
				// Clicking any handled row passes its id to UpdateState on every user model in
				// this batch, the owner's own row included.
				viewModel.ItemClicked += id => { usersViewModel.Each(model => { model.UpdateState(id); }); };
			}
		}

		public void SetActionButtonState(UserListActionButtonState buttonState)
		{
			_actionButtonState = buttonState;

			// In mascot mode the button is a scroll item, so the table is refreshed with the
			// changed _scrollModels.
			if (_userListState == ClanUserListStateEnum.Mascot)
			{
				View.HideStaticActionButton();
				_scrollModels = buttonState == UserListActionButtonState.Hidden
					? RemoveActionButtonModelFromScroll(_scrollModels)
					: AddActionButtonToScroll(_scrollModels, buttonState);
				_clanUsersList.UpdateClanUserScrollData(_scrollModels);
				return;
			}

			// Simple mode from here on: the static button is hidden, or shown and the viewport
			// shortened.
			if (buttonState == UserListActionButtonState.Hidden)
			{
				View.HideStaticActionButton();
				return;
			}

			View.ShowStaticActionButton(buttonState);
			RefreshScrollHeightWithBottomButton();
		}

		private ClanContentItemModel[] AddActionButtonToScroll(ClanContentItemModel[] viewModels,
			UserListActionButtonState buttonState)
		{
			_actionButtonModel.SetButtonState(buttonState);
			// If a button row is already present, only its state changes. Otherwise end-background
			// rows are dropped and the shared button model is appended last.
			if (viewModels.Any(model => model is ClanUserListButtonModel))
				return viewModels;

			var resultModels = new System.Collections.Generic.List<ClanContentItemModel>(viewModels.Length);
			foreach (var viewModel in viewModels)
			{
				if (viewModel is ClanUserListEndBackgroundModel) continue;
				resultModels.Add(viewModel);
			}
			resultModels.Add(_actionButtonModel);

			return resultModels.ToArray();
		}

		private ClanContentItemModel[] RemoveActionButtonModelFromScroll(ClanContentItemModel[] viewModels)
		{
			var resultModels = new System.Collections.Generic.List<ClanContentItemModel>(viewModels.Length);
			foreach (var viewModel in viewModels)
			{
				if (viewModel is ClanUserListButtonModel) continue;
				resultModels.Add(viewModel);
			}
			// The button rows are dropped and one new end-background row is appended at the end in
			// their place.
			resultModels.Add(new ClanUserListEndBackgroundModel());

			return resultModels.ToArray();
		}
	}
}
