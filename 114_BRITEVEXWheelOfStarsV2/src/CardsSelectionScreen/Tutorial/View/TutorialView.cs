/*
 * Tutorial popup view loaded from the scene resource named in the attribute. InitializeComponents
 * looks up the tutorial control, its five text lines and the two close buttons. The constructor
 * then posts the startTutorial state-machine event and hands both close buttons to
 * HandleCloseButton. The remaining methods post named events (default, startTutorial, up) to the
 * tutorial control's or a button's state machine, and CloseView closes the popup with the value
 * true.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Ext;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.View
{
    [SceneResource("WheelOfStarsVer2/Popup/Tutorial/sceneTutorialScreen@.object", ScreenConstructor.Resource, SceneVersion.V1)]
    public class TutorialView : PopupV3<bool>, ITutorialView
    {
		public ControlNode _tutorial;
		public MultilineBitmapTextNode _tutorialLine5Txt;
		public MultilineBitmapTextNode _tutorialLine4Txt;
		public BitmapTextNode _tutorialLine3Txt;
		public BitmapTextNode _tutorialLine2Txt;
		public BitmapTextNode _tutorialLine1Txt;
		public ButtonNode _closeTutorialBtnRight;
		public ButtonNode _closeTutorialBtnLeft;

		/// <summary>
		/// The body uses _tutorial and both close buttons, so they must already have been found by
		/// InitializeComponents when it runs.
		/// </summary>
		public TutorialView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
 
			Tutorial_StartTutorial();
			HandleCloseButton(_closeTutorialBtnLeft);
			HandleCloseButton(_closeTutorialBtnRight);

		}
 
		public void CloseView()
		{
			DoClose(true);
		}
 
		public void Tutorial_Default()
		{ 
			_tutorial.PostStateMachineEvent("default");
		}

		public void Tutorial_StartTutorial()
		{ 
			_tutorial.PostStateMachineEvent("startTutorial");
		}

		public void CloseTutorialBtnRight_Up()
		{ 
			_closeTutorialBtnRight.PostStateMachineEvent("up");
		}

		public void CloseTutorialBtnLeft_Up()
		{ 
			_closeTutorialBtnLeft.PostStateMachineEvent("up");
		}

		/// <summary>
		/// _tutorial is looked up first because every other node is searched for inside it rather
		/// than in the whole scene object; the base initialization runs after all the fields are
		/// set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_tutorial = _sceneObject.FindById<ControlNode>("tutorial");
			_tutorialLine5Txt = _tutorial.FindById<MultilineBitmapTextNode>("tutorialLine5Txt");
			_tutorialLine4Txt = _tutorial.FindById<MultilineBitmapTextNode>("tutorialLine4Txt");
			_tutorialLine3Txt = _tutorial.FindById<BitmapTextNode>("tutorialLine3Txt");
			_tutorialLine2Txt = _tutorial.FindById<BitmapTextNode>("tutorialLine2Txt");
			_tutorialLine1Txt = _tutorial.FindById<BitmapTextNode>("tutorialLine1Txt");
			_closeTutorialBtnRight = _tutorial.FindById<ButtonNode>("closeTutorialBtnRight");
			_closeTutorialBtnLeft = _tutorial.FindById<ButtonNode>("closeTutorialBtnLeft");
			base.InitializeComponents();
		}
	}
}
