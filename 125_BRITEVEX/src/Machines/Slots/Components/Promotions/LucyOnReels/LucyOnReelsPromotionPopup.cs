/*
 * Popup loaded from its scene resource that shows a win amount and closes with a sharing result.
 * Its fields are found by id in InitializeComponents. A click on the back button closes the popup
 * with ConfirmedSharing when the share checkbox is checked, and with ClosedDefaultly otherwise.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels
{
	[SceneResource("MachinePromotions/LucyOnReels/Popup/scene.object", ScreenConstructor.RootAndContentManager, SceneVersion.V3)]
	public class LucyOnReelsPromotionPopup : PopupV3<SharingPopupResult>
	{
		public CheckBoxNode _share;
		public ButtonNode _back_to_game;
		public BitmapTextNode _win_text;

		public LucyOnReelsPromotionPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) 
			: base(rootSceneObject, contentManager)
		{
			_back_to_game.Clicked += () => DoClose(_share.Checked ? SharingPopupResult.ConfirmedSharing : SharingPopupResult.ClosedDefaultly);
		}

		/// <summary>
		/// Returns the popup itself, so this call can be chained after construction.
		/// </summary>
		public LucyOnReelsPromotionPopup WithPointsWin(double totalWin)
		{
			var pointsString = totalWin.ToCommaSeparatedStringWithFractional();
			_win_text.TextLineRenderer.Text = pointsString;
			return this;
		}

		/// <summary>
		/// Share_Up and Back_to_game_Up each post an "up" state-machine event to their matching
		/// node.
		/// </summary>
		public void Share_Up()
		{
			_share.PostStateMachineEvent("up");
		}

		public void Back_to_game_Up()
		{
			_back_to_game.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			_share = _sceneObject.FindById<CheckBoxNode>("share");
			_back_to_game = _sceneObject.FindById<ButtonNode>("back_to_game");
			_win_text = _sceneObject.FindById<BitmapTextNode>("win_text");
			base.InitializeComponents();
		}
	}
}
