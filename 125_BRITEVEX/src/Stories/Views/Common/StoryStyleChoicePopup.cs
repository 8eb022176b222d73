/*
 * Drives the choose-your-look popup scene: it finds its named nodes, sets the two button captions
 * and sends state-machine events to play animations. Clicking Yes or Stay first records which
 * great-choice animation belongs to that answer, then raises SubmitClicked or CancelClicked, so a
 * later ShowGreatChoiceAnimation plays the matching one. Callers fill the choice area with
 * AddElement, sized by ChoiceContainerWidth, and show or hide it through the awaitable Show and
 * Hide.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.TextResources;

namespace BRITEVEX.Stories.Views.Common
{
	[SceneResource("SlotoStories/Stories_0/CutScene/sceneChooseLook@.object",
		ScreenConstructor.Singleton, SceneVersion.V3)]
	[SceneResourcePathPattern("SlotoStories/Stories_{0}/CutScene/sceneChooseLook@.object")]
	public class StoryStyleChoicePopup : UIControlV3, IStoryStyleQuestionView, IPresenterView
	{
		public const string GreatChoiceAnimation = "animationGreatChoice";
		/// <summary>
		/// Set by the last button click; null until a click happens.
		/// </summary>
		private Func<CancellationToken, Task> _greatChoiceAnimation;

		public ControlNode _chooseLook;
		public ContainerNode _placeForLook;
		public BitmapTextNode _txtChooseYourLook;
		public ButtonNode _btnStaySame;
		public ButtonNode _btnYes;
		public ControlNode _greatChoice_Same;
		public ControlNode _greatChoice_Yes;
		public MultilineBitmapTextNode _txtStaySame;
		public MultilineBitmapTextNode _txtYes;

		public event Action SubmitClicked = () => { };

		public event Action CancelClicked = () => { };

		public event Action Disposing = () => { };

		/// <summary>
		/// The body uses the button and caption nodes at once, so InitializeComponents must already
		/// have found them before it runs.
		/// </summary>
		public StoryStyleChoicePopup(
			ContainerNode rootNode,
			IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			_btnStaySame.Clicked += OnStaySameClicked;
			_btnYes.Clicked += OnYesClicked;

			_txtYes.TextRenderer.Text = AppResources.Story_Style_Yes;
			_txtStaySame.TextRenderer.Text = AppResources.Story_Style_Stay;
		}

		private void OnYesClicked()
		{
			_greatChoiceAnimation = YesGreatChoiceAnimation;
			SubmitClicked();
		}

		private void OnStaySameClicked()
		{
			_greatChoiceAnimation = StayTheSameGreatChoiceAnimation;
			CancelClicked();
		}

		/// <summary>
		/// The button handlers are removed whatever the disposing flag is, and Disposing is raised
		/// only after the base Dispose has run.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			_btnStaySame.Clicked -= OnStaySameClicked;
			_btnYes.Clicked -= OnYesClicked;

			Disposing();
		}

		public float ChoiceContainerWidth => _placeForLook.BoundingRect.Width;

		public void AddElement(AbstractNode node)
		{
			_placeForLook.AddChild(node);
		}

		/// <summary>
		/// Submit is enabled by moving the Yes button's state machine to "up"; its Disabled flag is
		/// not touched here.
		/// </summary>
		public void EnableSubmit()
		{
			BtnYes_Up();
		}

		/// <summary>
		/// Posts the same event as ChooseLook_HideChoose but returns the task, so the caller can
		/// wait for the hide to finish.
		/// </summary>
		public Task Hide(CancellationToken cancellationToken)
		{
			return _chooseLook.PostStateMachineEventAsync("hideChoose", cancellationToken);
		}

		public Task Show(CancellationToken cancellationToken)
		{
			return _chooseLook.PostStateMachineEventAsync("showChoose", cancellationToken);
		}

		public void SetQuestion(string question)
		{
			_txtChooseYourLook.TextRenderer.Text = question;
		}

		/// <summary>
		/// Plays the animation for whichever button was clicked last, and completes at once if
		/// there has been no click yet. For example, a Yes click leads to animationGreatChoice
		/// being posted to greatChoice_Yes.
		/// </summary>
		public Task ShowGreatChoiceAnimation(CancellationToken cancellationToken)
		{
			return _greatChoiceAnimation != null
				? _greatChoiceAnimation(cancellationToken)
				: Task.CompletedTask;
		}

		private Task YesGreatChoiceAnimation(CancellationToken cancellationToken)
		{
			return _greatChoice_Yes.PostStateMachineEventAsync(GreatChoiceAnimation, cancellationToken);
		}

		private Task StayTheSameGreatChoiceAnimation(CancellationToken cancellationToken)
		{
			return _greatChoice_Same.PostStateMachineEventAsync(GreatChoiceAnimation, cancellationToken);
		}

		/// <summary>
		/// Each of these methods posts one named event to a single node's state machine and returns
		/// without waiting for it.
		/// </summary>
		public void ChooseLook_EmptyChoose()
		{
			_chooseLook.PostStateMachineEvent("emptyChoose");
		}

		public void ChooseLook_ShowChoose()
		{
			_chooseLook.PostStateMachineEvent("showChoose");
		}

		public void ChooseLook_StaticChoose()
		{
			_chooseLook.PostStateMachineEvent("staticChoose");
		}

		public void ChooseLook_HideChoose()
		{
			_chooseLook.PostStateMachineEvent("hideChoose");
		}

		public void BtnStaySame_NoSoundHover()
		{
			_btnStaySame.PostStateMachineEvent("noSoundHover");
		}

		public void BtnStaySame_YesSoundHover()
		{
			_btnStaySame.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnStaySame_Up()
		{
			_btnStaySame.PostStateMachineEvent("up");
		}

		public void BtnYes_NoSoundHover()
		{
			_btnYes.PostStateMachineEvent("noSoundHover");
		}

		public void BtnYes_YesSoundHover()
		{
			_btnYes.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnYes_Disable()
		{
			_btnYes.PostStateMachineEvent("disable");
		}

		public void BtnYes_Up()
		{
			_btnYes.PostStateMachineEvent("up");
		}

		public void GreatChoice_Same_EmptyGreatChoice()
		{
			_greatChoice_Same.PostStateMachineEvent("emptyGreatChoice");
		}

		public void GreatChoice_Same_AnimationGreatChoice()
		{
			_greatChoice_Same.PostStateMachineEvent(GreatChoiceAnimation);
		}

		public void GreatChoice_Yes_EmptyGreatChoice()
		{
			_greatChoice_Yes.PostStateMachineEvent("emptyGreatChoice");
		}

		public void GreatChoice_Yes_AnimationGreatChoice()
		{
			_greatChoice_Yes.PostStateMachineEvent(GreatChoiceAnimation);
		}

		/// <summary>
		/// Every node except the two captions sits under chooseLook. The captions sit under their
		/// buttons, so the buttons must be found before them.
		/// </summary>
		protected override void InitializeComponents()
		{
			_chooseLook = _sceneObject.FindById<ControlNode>("chooseLook");
			_placeForLook = _chooseLook.FindById<ContainerNode>("placeForLook");
			_txtChooseYourLook = _chooseLook.FindById<BitmapTextNode>("txtChooseYourLook");
			_btnStaySame = _chooseLook.FindById<ButtonNode>("btnStaySame");
			_btnYes = _chooseLook.FindById<ButtonNode>("btnYes");
			_greatChoice_Same = _chooseLook.FindById<ControlNode>("greatChoice_Same");
			_greatChoice_Yes = _chooseLook.FindById<ControlNode>("greatChoice_Yes");
			_txtStaySame = _btnStaySame.FindById<MultilineBitmapTextNode>("txtStaySame");
			_txtYes = _btnYes.FindById<MultilineBitmapTextNode>("txtYes");
			base.InitializeComponents();
		}
	}
}
