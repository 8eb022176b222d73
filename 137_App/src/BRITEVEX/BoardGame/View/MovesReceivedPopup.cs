using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// The popup telling the player that moves came: how many there are, in the maximum-reached state when the cap is
	/// hit. The close, later and play buttons close it with their action and the check box's state (whether every such
	/// popup is still to be shown).
	/// </summary>
	public abstract class MovesReceivedPopup : PopupV3<MovesReceivedPopupResult>
	{
		protected MovesReceivedPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
			: base(rootSceneObject, contentManager)
		{
			CloseButton.Clicked += OnClose;
			LaterButton.Clicked += OnLater;
			LetsPlayButton.Clicked += OnLetsPlay;
		}

		protected abstract ButtonNode CloseButton { get; }
		protected abstract ButtonNode LaterButton { get; }
		protected abstract ButtonNode LetsPlayButton { get; }
		protected abstract CheckBoxNode CheckBox { get; }

		protected abstract void SetMovesLeftText(int moves, int maxMoves);

		protected abstract void SwitchToRegularState();

		protected abstract void SwitchToMaximumReachedState();

		/// <summary>
		/// The check box shows whether every moves-received popup is shown.
		/// </summary>
		public MovesReceivedPopup WithPopupSwitcherInfo(bool isPopupEnabled)
		{
			CheckBox.Checked = isPopupEnabled;
			return this;
		}

		public MovesReceivedPopup WithReceiveMovesInfo(int moves, int maxMoves)
		{
			SetMovesLeftText(moves, maxMoves);
			if (moves >= maxMoves)
				SwitchToMaximumReachedState();
			else
				SwitchToRegularState();
			return this;
		}

		private void OnClose() => CloseWith(MovesReceivedPopupResult.ResultAction.Close);

		private void OnLater() => CloseWith(MovesReceivedPopupResult.ResultAction.Later);

		private void OnLetsPlay() => CloseWith(MovesReceivedPopupResult.ResultAction.OpenBoard);

		private void CloseWith(MovesReceivedPopupResult.ResultAction action) =>
			DoClose(new MovesReceivedPopupResult(action, CheckBox.Checked));

		/// <summary>
		/// The back button closes as the close button does, keeping the check box's choice.
		/// </summary>
		protected override void OnBackButton() => OnClose();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CloseButton.Clicked -= OnClose;
				LaterButton.Clicked -= OnLater;
				LetsPlayButton.Clicked -= OnLetsPlay;
			}
			base.Dispose(disposing);
		}
	}
}
