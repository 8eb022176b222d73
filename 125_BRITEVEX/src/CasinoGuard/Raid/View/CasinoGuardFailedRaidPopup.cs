/*
 * A popup built from a resolution-dependent scene resource that closes itself with Unit.Nothing,
 * either when the close button is clicked or when AutoClosePopup is called. InitializeComponents
 * must run before OnShow, because OnShow subscribes to the button that InitializeComponents looks
 * up. OnShow first raises StartAutoCloseTimer and then listens for the button click. Dispose
 * raises Disposing so that listeners can detach. The remaining one-line helpers only post named
 * state-machine events to the scene nodes.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using ContentSystem.Scenes;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.Presenters.Presenter;
using System;
using Monosyne.Ext;
using Monosyne.Content;

namespace BRITEVEX.CasinoGuard.Raid.View
{
	[SceneResource("CasinoGuard/Popups/Raids/sceneFailedRaid@.object", ScreenConstructor.ResolutionDependent, SceneVersion.LATEST)]
	public class CasinoGuardFailedRaidPopup : PopupV3<Unit>, ICasinoGuardAutoCloseablePopup, IPresenterView
	{
		public ControlNode _failedRaid;
		public ControlNode _flag;
		public BitmapTextNode _txtWoo;
		public ButtonNode _btnClose;
		public BitmapTextNode _txtBuddyScared;
		public BitmapTextNode _txtSpinOn;
		public ControlNode _bear;
		/// <summary>
		/// Both events start with an empty delegate, so raising them with no subscriber does
		/// nothing instead of throwing a NullReferenceException.
		/// </summary>
		public event System.Action Disposing = delegate { };
		public event System.Action StartAutoCloseTimer = delegate { };

		public CasinoGuardFailedRaidPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
		}

		public Game GameContainer => Game;

		public override void OnShow()
		{
			// The event is raised before the click handler is attached, so whoever owns the timer
			// starts counting as soon as the popup shows.
			StartAutoCloseTimer();
			_btnClose.Clicked += OnCloseClicked;
		}

		public void AutoClosePopup()
		{
			// This closes the popup the same way the button does, but it does not unsubscribe the
			// click handler; Dispose does that later.
			DoClose(Unit.Nothing);
		}

		/// <summary>
		/// The override is empty, so the back button does not close this popup.
		/// </summary>
		protected override void OnBackButton()
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				// This block only runs for an explicit Dispose, and only after base disposal. The
				// handler is removed here as well because the popup may close through
				// AutoClosePopup without the button ever being clicked.
				Disposing();
				_btnClose.Clicked -= OnCloseClicked;
			}
		}

		private void OnCloseClicked()
		{
			// The handler detaches itself before DoClose, so a second click during the close
			// cannot close the popup again.
			_btnClose.Clicked -= OnCloseClicked;
			DoClose(Unit.Nothing);
		}

		/// <summary>
		/// Each event name must match a state defined in the scene object; posting a name the scene
		/// does not know has no effect visible from this code.
		/// </summary>
		public void FailedRaid_Show() { _failedRaid.PostStateMachineEvent("show"); }
		public void FailedRaid_Static() { _failedRaid.PostStateMachineEvent("static"); }
		public void FailedRaid_Hide() { _failedRaid.PostStateMachineEvent("hide"); }
		public void Flag_Default() { _flag.PostStateMachineEvent("default"); }
		public void Flag_Animation() { _flag.PostStateMachineEvent("animation"); }
		public void Flag_AnimationRepeat() { _flag.PostStateMachineEvent("animation_repeat"); }
		public void BtnClose_NoSoundHover() { _btnClose.PostStateMachineEvent("noSoundHover"); }
		public void BtnClose_YesSoundHover() { _btnClose.PostStateMachineEvent("yesSoundHover"); }
		public void BtnClose_Up() { _btnClose.PostStateMachineEvent("up"); }
		public void Bear_Default() { _bear.PostStateMachineEvent("default"); }
		public void Bear_IdleMIX() { _bear.PostStateMachineEvent("Idle_MIX"); }
		public void Bear_Animation() { _bear.PostStateMachineEvent("animation"); }
		public void Bear_Idle() { _bear.PostStateMachineEvent("Idle"); }
		public void Bear_IdleRepeat() { _bear.PostStateMachineEvent("Idle_repeat"); }
		public void Bear_IdleMIXRepeat() { _bear.PostStateMachineEvent("Idle_MIX_repeat"); }
		public void Bear_AnimationRepeat() { _bear.PostStateMachineEvent("animation_repeat"); }
		protected override void InitializeComponents()
		{
			// The failedRaid node is found from the scene root, and every other node is searched
			// only inside it. The base initialization runs after these fields are set.
			_failedRaid = _sceneObject.FindById<ControlNode>("failedRaid");
			_flag = _failedRaid.FindById<ControlNode>("flag");
			_txtWoo = _failedRaid.FindById<BitmapTextNode>("txtWoo");
			_btnClose = _failedRaid.FindById<ButtonNode>("btnClose");
			_txtBuddyScared = _failedRaid.FindById<BitmapTextNode>("txtBuddyScared");
			_txtSpinOn = _failedRaid.FindById<BitmapTextNode>("txtSpinOn");
			_bear = _failedRaid.FindById<ControlNode>("bear");
			base.InitializeComponents();
		}
	}
}
