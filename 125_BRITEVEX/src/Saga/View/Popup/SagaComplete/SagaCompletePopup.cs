/*
 * Shows the end-of-saga popup, which has one Continue button plus the back button. Continue
 * requests a close with Success and back requests one with Nothing. Both go through Unsubscribe,
 * which sets _closingStarted and detaches the Continue handler before StartClosing is raised.
 * SagaCompletePopupPresenter then awaits ShowClosingAnimation and calls ClosePopup with that
 * result. Besides the main container, the popup drives two separate confetti state machines, one
 * inside the confetyRT render target and one directly under the container.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Saga.View.Popup.SagaComplete
{
	[SceneResource("Saga/IslandCompletedPopup/sceneEndOfSagaPopup.object", ScreenConstructor.ViewByType, SceneVersion.Unknown)]
	public class SagaCompletePopup : SagaPopupBase, ISagaCompletePopup
	{
		public ControlNode _containerAnimation;
		public RenderTargetNode _confetyRT;
		public BitmapTextNode _txtComeBack;
		public ButtonNode _btnContinue;
		public BitmapTextNode _txtAllIsland;
		public ControlNode _confettyAnimation;
		public ControlNode _confetyAnim;
		public BitmapTextNode _txtBtnBack;

		public event Action<SagaPopupResult> StartClosing;

		private bool _closingStarted;

		/// <summary>
		/// Only Continue is wired here, so the Nothing result can come only from OnBackButton; the
		/// fields must already be filled by InitializeComponents when this body runs.
		/// </summary>
		public SagaCompletePopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			_btnContinue.Clicked += OnClosingWithSuccess;
		}

		/// <summary>
		/// Returns the hide event's task so the presenter can delay ClosePopup until the hide
		/// transition ends.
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
			Unsubscribe();
			StartClosing(SagaPopupResult.Nothing);
		}

		private void OnClosingWithSuccess()
		{
			// Unsubscribing first stops a second click from starting another close sequence. The
			// back button is ignored once a close sequence has started.
			Unsubscribe();
			StartClosing(SagaPopupResult.Success);
		}

		protected override void OnBackButton()
		{
			if (_closingStarted)
				return;
			OnClosingWithNothing();
		}

		private void Unsubscribe()
		{
			_closingStarted = true;
			_btnContinue.Clicked -= OnClosingWithSuccess;
		}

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

		/// <summary>
		/// _confetyAnim and _confettyAnimation are different nodes with different event names
		/// (hideConfety and showConfety versus showConfetty and emptyConfetty), and the two sets of
		/// names are not interchangeable.
		/// </summary>
		public void ConfetyAnim_HideConfety()
		{
			_confetyAnim.PostStateMachineEvent("hideConfety");
		}

		public void ConfetyAnim_ShowConfety()
		{
			_confetyAnim.PostStateMachineEvent("showConfety");
		}

		public void BtnContinue_Up()
		{
			_btnContinue.PostStateMachineEvent("up");
		}

		public void ConfettyAnimation_ShowConfetty()
		{
			_confettyAnimation.PostStateMachineEvent("showConfetty");
		}

		public void ConfettyAnimation_EmptyConfetty()
		{
			_confettyAnimation.PostStateMachineEvent("emptyConfetty");
		}

		/// <summary>
		/// confetyAnim is looked up inside the render target and txtBtnBack inside the Continue
		/// button, so confetyRT and btnContinue have to be resolved before them.
		/// </summary>
		protected override void InitializeComponents()
		{
			_containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
			_confetyRT = _containerAnimation.FindById<RenderTargetNode>("confetyRT");
			_txtComeBack = _containerAnimation.FindById<BitmapTextNode>("txtComeBack");
			_btnContinue = _containerAnimation.FindById<ButtonNode>("btnContinue");
			_txtAllIsland = _containerAnimation.FindById<BitmapTextNode>("txtAllIsland");
			_confettyAnimation = _containerAnimation.FindById<ControlNode>("confettyAnimation");
			_confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
			_txtBtnBack = _btnContinue.FindById<BitmapTextNode>("txtBtnBack");
			base.InitializeComponents();
		}
	}
}
