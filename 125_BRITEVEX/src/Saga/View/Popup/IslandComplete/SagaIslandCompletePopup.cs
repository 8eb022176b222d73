/*
 * Shows the island-complete popup and turns its three buttons and the back button into one close
 * request. Close and Stay both report Nothing, and Continue reports Success. Whichever comes first
 * calls Unsubscribe, which sets _isClosing and detaches all button handlers, and then StartClosing
 * is raised. SagaIslandCompletePopupPresenter answers by awaiting ShowClosingAnimation and then
 * calling ClosePopup with the same result.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Saga.View.Popup.IslandComplete
{
	[SceneResource("Saga/IslandCompletedPopup/scenePopupComplete.object", ScreenConstructor.ViewByType, SceneVersion.Unknown)]
	public class SagaIslandCompletePopup : SagaPopupBase, ISagaIslandCompletePopup
	{
		public ControlNode _containerAnimation;
		public ButtonNode _btnContinue;
		public ButtonNode _btnStay;
		public ButtonNode _btnClose;
		public BitmapTextNode _txtHooray;
		public BitmapTextNode _txtBtnContinue;
		public BitmapTextNode _txtBtnStay;

		public event Action<SagaPopupResult> StartClosing;

		private bool _isClosing;

		/// <summary>
		/// The button fields must already be assigned by InitializeComponents when this body runs,
		/// otherwise these subscriptions throw NullReferenceException.
		/// </summary>
		public SagaIslandCompletePopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			_btnClose.Clicked += OnClosingWithNothing;
			_btnStay.Clicked += OnClosingWithNothing;
			_btnContinue.Clicked += OnClosingWithSuccess;
		}

		/// <summary>
		/// Posts the same hide event as ContainerAnimation_Hide but returns its task, so a caller
		/// can wait for the hide transition to finish before calling ClosePopup.
		/// </summary>
		public Task ShowClosingAnimation()
		{
			return _containerAnimation.PostStateMachineEventAsync("hide");
		}

		public void ClosePopup(SagaPopupResult result)
		{
			DoClose(result);
		}

		private void OnClosingWithNothing()
		{
			// Removing all three button handlers first means only the first click starts closing;
			// later back presses are ignored as well.
			Unsubscribe();
			StartClosing(SagaPopupResult.Nothing);
		}

		private void OnClosingWithSuccess()
		{
			Unsubscribe();
			StartClosing(SagaPopupResult.Success);
		}

		/// <summary>
		/// Until a close is in progress, back behaves like Close or Stay and yields Nothing.
		/// </summary>
		protected override void OnBackButton()
		{
			if (_isClosing)
				return;
			OnClosingWithNothing();
		}

		private void Unsubscribe()
		{
			_isClosing = true;
			_btnClose.Clicked -= OnClosingWithNothing;
			_btnStay.Clicked -= OnClosingWithNothing;
			_btnContinue.Clicked -= OnClosingWithSuccess;
		}

		/// <summary>
		/// These public methods post named events to the scene's state machines and do not wait for
		/// the resulting transition.
		/// </summary>
		public void ContainerAnimation_Show()
		{
			_containerAnimation.PostStateMachineEvent("show");
		}

		public void ContainerAnimation_Idle()
		{
			_containerAnimation.PostStateMachineEvent("idle");
		}

		public void ContainerAnimation_Hide()
		{
			_containerAnimation.PostStateMachineEvent("hide");
		}

		public void ContainerAnimation_Default()
		{
			_containerAnimation.PostStateMachineEvent("default");
		}

		public void BtnContinue_Up()
		{
			_btnContinue.PostStateMachineEvent("up");
		}

		public void BtnStay_Up()
		{
			_btnStay.PostStateMachineEvent("up");
		}

		public void BtnClose_Up()
		{
			_btnClose.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Nodes are resolved top-down, with buttons found under containerAnimation and button
		/// labels under their buttons, so each parent must be found before its children; the base
		/// call comes after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
			_btnContinue = _containerAnimation.FindById<ButtonNode>("btnContinue");
			_btnStay = _containerAnimation.FindById<ButtonNode>("btnStay");
			_btnClose = _containerAnimation.FindById<ButtonNode>("btnClose");
			_txtHooray = _containerAnimation.FindById<BitmapTextNode>("txtHooray");
			_txtBtnContinue = _btnContinue.FindById<BitmapTextNode>("txtBtnContinue");
			_txtBtnStay = _btnStay.FindById<BitmapTextNode>("txtBtnStay");
			base.InitializeComponents();
		}
	}
}
