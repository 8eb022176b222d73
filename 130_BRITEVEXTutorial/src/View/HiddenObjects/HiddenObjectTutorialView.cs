/*
 * Binds the hidden-object tutorial scene. InitializeComponents finds the UiTutorial node and the
 * button and text nodes under it. The other methods post named state-machine events to that node
 * or write text. ShowTutorial maps step numbers to those states, and clicks on the blocking button
 * are raised again as ClickedAnywhere while the view is initialized.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using System;

namespace BRITEVEX.Tutorial.View.HiddenObjects
{
	[SceneResource("HO/MainScreen_30story/sceneUiTutorial.object", ScreenConstructor.Sync)]
	public class HiddenObjectTutorialView : UIControlV3
	{
		public ControlNode _uiTutorial;
		public Monosyne.Scene.V3.Widgets.ButtonNode _blackUnclick;
		public MultilineBitmapTextNode _tutorialText0;
		public MultilineBitmapTextNode _tutorialText1;
		public MultilineBitmapTextNode _tutorialRoundTime;
		public MultilineBitmapTextNode _tutorialTitleText0;
		public MultilineBitmapTextNode _tutorialTitleText1;
		public MultilineBitmapTextNode _tutorialRoundGoalTitle;
		
		public HiddenObjectTutorialView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{}

		public void ShowTutorial(int step)
		{
			// Only 1 to 4 map to a state; any other number posts nothing and leaves the current
			// state as it is.
			switch (step)
			{
				case 1:
					UiTutorial_SlotsTutorial();
					break;
				case 2:
					UiTutorial_ItemTutorial();
					break;
				case 3:
					UiTutorial_HintTutorial();
					break;
				case 4:
					UiTutorial_UITutorial();
					break;
			}
		}

		/// <summary>
		/// Writes to the round-time text node, which step 1 fills with the formatted time left in
		/// the round.
		/// </summary>
		public void SetTextForStep1(string txt)
		{
			_tutorialRoundTime.TextRenderer.Text = txt;
		}

		/// <summary>
		/// Posts the same state as step 2, so showing the fade looks like showing step 2; HideFade
		/// returns to the default state.
		/// </summary>
		public void ShowFade()
		{
			UiTutorial_ItemTutorial();
		}

		public void HideFade()
		{
			UiTutorial_Default();
		}

		public event System.Action ClickedAnywhere = delegate { };

		private void OnClickedAnywhere()
		{
			ClickedAnywhere();
		}

		protected override void OnInitialize()
		{
			// Subscribed here and unsubscribed in OnDeinitialize, so ClickedAnywhere fires only
			// between the two.
			_blackUnclick.Clicked += OnClickedAnywhere;
			base.OnInitialize();
		}

		protected override void OnDeinitialize()
		{
			_blackUnclick.Clicked -= OnClickedAnywhere;
			base.OnDeinitialize();
		}
		//SlotsTutorial
		public void UiTutorial_SlotsTutorial() { _uiTutorial.PostStateMachineEvent("SlotsTutorial");}
		
		//ItemTutorial
		public void UiTutorial_ItemTutorial() { _uiTutorial.PostStateMachineEvent("ItemTutorial");}
		
		//HintTutorial
		public void UiTutorial_HintTutorial() { _uiTutorial.PostStateMachineEvent("HintTutorial");}
		
		//UITutorial
		public void UiTutorial_UITutorial() { _uiTutorial.PostStateMachineEvent("UITutorial");}
		
		//Default
		public void UiTutorial_Default() { _uiTutorial.PostStateMachineEvent("default");}
		
		
		//Up
		public void BlackUnclick_Up() { _blackUnclick.PostStateMachineEvent("up");}
		
		
		protected override void InitializeComponents()
		{
			_uiTutorial = _sceneObject.FindById<ControlNode>("UiTutorial");
			
			// The child nodes are looked up under UiTutorial, so that node must be found first.
			_blackUnclick = _uiTutorial.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BlackUnclick");
			
			_tutorialText0 = _uiTutorial.FindById<MultilineBitmapTextNode>("tutorialText0");
			
			_tutorialText1 = _uiTutorial.FindById<MultilineBitmapTextNode>("tutorialText1");
			
			_tutorialRoundTime = _uiTutorial.FindById<MultilineBitmapTextNode>("TutorialRoundTime");
			
			_tutorialTitleText0 = _uiTutorial.FindById<MultilineBitmapTextNode>("tutorialTitleText0");
			
			_tutorialTitleText1 = _uiTutorial.FindById<MultilineBitmapTextNode>("tutorialTitleText1");
			
			_tutorialRoundGoalTitle = _uiTutorial.FindById<MultilineBitmapTextNode>("TutorialRoundGoalTitle");
			
			base.InitializeComponents();
		}
	}
}
