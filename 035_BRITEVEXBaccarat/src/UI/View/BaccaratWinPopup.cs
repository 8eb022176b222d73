/*
 * Win popup that shows the total win as comma-separated text and closes through its back-to-game
 * button. It posts the show state during construction. On close it awaits the hide animation
 * before the base close runs. WithWinAmount returns the popup itself so the call can be chained.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using Monosyne;
using System;
using Monosyne.Ext;
using ContentSystem.Scenes;

namespace BRITEVEX.Baccarat.UI.View
{
	[SceneResource("BaccaratModule/BaccaratService_491/scene_win@.object", SF.Common.UI.ScreenConstructor.QueenSlots, SceneVersion.V3)]
	[SceneResourcePathPattern("BaccaratModule/BaccaratService_{0}/scene_win@.object")]
	public class BaccaratWinPopup : PopupV3<Unit>
	{

		public ControlNode _popup;
		public ControlNode _bg_sound;
		public ButtonNode _btn_backToGame;
		public BitmapTextNode _txt_totalWin;

		public BaccaratWinPopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			// The handler is removed on the first click, so the close runs only once.
			_btn_backToGame.Clicked += OnBackToGameClicked;
			Popup_Show();
		}

		public BaccaratWinPopup WithWinAmount(double winAmount)
		{
			_txt_totalWin.TextRenderer.Text = winAmount.ToCommaSeparatedString();

			return this;
		}

		/// <summary>
		/// Because this is async void, callers cannot await the hide; base.DoClose runs only after
		/// the hide event completes.
		/// </summary>
		public override async void DoClose(Unit result)
		{
			await _popup.PostStateMachineEventAsync("hide");
			base.DoClose(result);
		}

		private void OnBackToGameClicked()
		{
			_btn_backToGame.Clicked -= OnBackToGameClicked;
			DoClose(Unit.Nothing);
		}

		public void Popup_Default()
		{
			_popup.PostStateMachineEvent("default");
		}

		public void Popup_Show()
		{
			_popup.PostStateMachineEvent("show");
		}

		public void Popup_Idle()
		{
			_popup.PostStateMachineEvent("idle");
		}

		public void Popup_Hide()
		{
			_popup.PostStateMachineEvent("hide");
		}

		public void Btn_backToGame_Up()
		{
			_btn_backToGame.PostStateMachineEvent("up");
		}

		public void Bg_sound_Default()
		{
			_bg_sound.PostStateMachineEvent("default");
		}

		public void Bg_sound_Play()
		{
			_bg_sound.PostStateMachineEvent("play");
		}

		protected override void InitializeComponents()
		{
			_popup = _sceneObject.FindById<ControlNode>("popup");
			_bg_sound = _sceneObject.FindById<ControlNode>("bg_sound");
			// The button and text are searched under popup, so popup is looked up first; bg_sound
			// is found directly on the scene object.
			_btn_backToGame = _popup.FindById<ButtonNode>("btn_backToGame");
			_txt_totalWin = _popup.FindById<BitmapTextNode>("txt_totalWin");

			base.InitializeComponents();
		}
	}
}
