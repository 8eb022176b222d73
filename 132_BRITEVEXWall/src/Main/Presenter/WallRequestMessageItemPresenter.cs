/*
 * Drives one join-request row on the wall. SetData stores the model, fills in the name, avatar and
 * description, and picks the button state from the join result. A button click disables the
 * buttons and passes the decision, with the stored model, to RequestButtonClicked. The buttons are
 * enabled again only when SetData gets a Default, Pending or ConnectionLost result.
 */
using System;
using System.Collections.Generic;
using Monosyne.Components;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Comparable;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallRequestMessageItemPresenter : PresenterBase<UI.IWallRequestMessageItem>, IDataView<WallRequestMessageModel>, IScrollItem
	{
		public event Action<JoinRequestDecision, WallRequestMessageModel> RequestButtonClicked = (b, e) => { };
		
		
		/// <summary>
		/// Starts as Empty, so a click that comes before SetData passes Empty rather than null.
		/// </summary>
		private WallRequestMessageModel _model = WallRequestMessageModel.Empty;
		
		public WallRequestMessageItemPresenter(PresenterParameters parameters) : base(parameters)
		{
			View.ButtonClicked += ButtonsHandler;
		}
		
		private void ButtonsHandler(JoinRequestDecision joinRequestDecision)
		{
			// The buttons are disabled before the event is raised, so repeated taps cannot send a
			// second decision for the same request.
			View.EnableButtons = false;
			RequestButtonClicked(joinRequestDecision, _model);
		}

		public void SetData(WallRequestMessageModel model, int tag)
		{
			_model = model;

			View.SetUserName(model.UserModel.Name);
			// An empty or whitespace avatar URL clears the avatar, so a reused row does not show
			// the picture of an earlier request.
			if (!string.IsNullOrWhiteSpace(model.UserModel.AvatarUrl))
				View.SetUserAvatar(model.UserModel.AvatarUrl);
			else
				View.ClearUserAvatar();
			UpdateDescription(model);
			// Any result outside these six cases updates only the name and description, leaving
			// the buttons as they were.
			switch (model.PrivateClanJoinResult)
			{
				case PrivateClanJoinResult.Default:
				case PrivateClanJoinResult.Pending:
					HandleActiveState();
					break;
				case PrivateClanJoinResult.Accept:
					HandleAcceptedState();
					break;
				case PrivateClanJoinResult.Decline:
					HandleDeclinedState();
					break;
				case PrivateClanJoinResult.ConnectionLost:
					HandleConnectionLostState();
					break;
				case PrivateClanJoinResult.Failed:
					HandleErrorState();
					break;
			}
		}

		private void UpdateDescription(WallRequestMessageModel model)
		{
			// Failed and ConnectionLost show the failure text; every other result, including
			// Pending, shows the accepted text.
			if (model.PrivateClanJoinResult is PrivateClanJoinResult.Failed or PrivateClanJoinResult.ConnectionLost)
				View.SetRequestDescription(model.FailedDescription);
			else
				View.SetRequestDescription(model.JoinAcceptedDescription);
		}

		private void HandleActiveState()
		{
			View.EnableButtons = true;
			View.HideButtons = false;
			View.HideAcceptedDeclinedText();
		}
		
		private void HandleAcceptedState()
		{
			View.ShowAcceptedState();
			View.HideButtons = true;
		}
		
		private void HandleDeclinedState()
		{
			View.ShowDeclinedState();
			View.HideButtons = true;
		}
		
		/// <summary>
		/// This matches the active state: the buttons are shown and enabled again, so a decision
		/// can be sent again.
		/// </summary>
		private void HandleConnectionLostState()
		{
			View.EnableButtons = true;
			View.HideButtons = false;
			View.HideAcceptedDeclinedText();
		}

		/// <summary>
		/// Unlike accept and decline, no result text is shown here, and EnableButtons keeps its
		/// current value.
		/// </summary>
		private void HandleErrorState()
		{
			View.HideButtons = true;
			View.HideAcceptedDeclinedText();
		}

		public void Dispose()
		{
			View.Dispose();
		}

		protected override void OnViewDispose()
		{
			View.ButtonClicked -= ButtonsHandler;
			base.OnViewDispose();
		}

		public IReadOnlyList<GameComponent> Views => View.Views;
		public Monosyne.Size ItemSize => View.ViewItemSize;
	}
}
