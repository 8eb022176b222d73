/*
 * Shows the welcome scene, whose nodes InitializeComponents looks up from the scene. Show and Hide
 * return the tasks of the "show" and "hide" state machine events on the welcome node, while the
 * Welcome_ methods post their events without waiting.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.View
{
	[SceneResource(@"SlotoCardsVer2/Popups/Onboarding/sceneShinyWelcomeOnboardingPopup@.object", ScreenConstructor.Top, SceneVersion.V3)]
	public class WelcomeStepView : TutorialViewBase
	{
		#region Properties

		/// <summary>
		/// Uses the same TouchEvent type as the indication view; this class adds no DispatchEvent
		/// override, so it does not capture wheel events itself.
		/// </summary>
		public override Type EventType => typeof(TouchEvent);

		#endregion

		#region Constructors and destructors

		public WelcomeStepView(ContainerNode rootNode, IHierarchicContentManager contentManager)
				: base(rootNode, contentManager)
		{
		}

		#endregion

		#region Methods

		public override Task Show()
		{
			return _welcome.PostStateMachineEventAsync("show");
		}

		public override Task Hide()
		{
			return _welcome.PostStateMachineEventAsync("hide");
		}

		#endregion

		#region Methods

		public void Welcome_Empty()
		{
			_welcome.PostStateMachineEvent("empty");
		}

		public void Welcome_Idle()
		{
			_welcome.PostStateMachineEvent("idle");
		}

		public void Welcome_Show()
		{
			_welcome.PostStateMachineEvent("show");
		}

		public void Welcome_Hide()
		{
			_welcome.PostStateMachineEvent("hide");
		}

		#endregion

		#region Overrides of ViewBase

		protected override void InitializeComponents()
		{
			// Every other node is found beneath _welcome, and _pressToContinueTxt beneath _btn, so
			// _welcome and _btn must be looked up first.
			_welcome = _sceneObject.FindById<ControlNode>("welcome");
			_makeAlbumShinyTxt = _welcome.FindById<BitmapTextNode>("makeAlbumShinyTxt");
			_welcomeTxt = _welcome.FindById<BitmapTextNode>("welcomeTxt");
			_btn = _welcome.FindById<ContainerNode>("btn");
			_pressToContinueTxt = _btn.FindById<BitmapTextNode>("pressToContinueTxt");
			base.InitializeComponents();
		}

		#endregion

		#region Fields

		public ControlNode _welcome;
		public BitmapTextNode _makeAlbumShinyTxt;
		public BitmapTextNode _welcomeTxt;
		public ContainerNode _btn;
		public BitmapTextNode _pressToContinueTxt;

		#endregion
	}
}
