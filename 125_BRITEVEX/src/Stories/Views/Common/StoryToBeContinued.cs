/*
 * Shows the "to be continued" popup as a story question with a single answer. The back-to-game
 * button raises AnswerChosen with the choice id given earlier through SetChoiceId. Show plays the
 * show transition and raises QuestionShown once it returns; Close plays hide. The remaining
 * question members do nothing and return completed tasks, so callers that await them go on
 * immediately.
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

namespace BRITEVEX.Stories.Views.Common
{
	[SceneResource("SlotoStories/Stories_0/Popups/Continued/scene@.object",
		ScreenConstructor.Singleton, SceneVersion.V3)]
	[SceneResourcePathPattern("SlotoStories/Stories_{0}/Popups/Continued/scene@.object")]
	public class StoryToBeContinued : UIControlV3, IStoriesQuestion, IStoriesPopup
	{
		/// <summary>
		/// Null until SetChoiceId is called; a click before that passes null to AnswerChosen.
		/// </summary>
		private string _choiceId;

		public event Action<string> AnswerChosen = _ => { };

		public event Action QuestionShown = () => { };

		public ControlNode _toBeContinuedPopup;
		public ButtonNode _btn_backToGame;

		public StoryToBeContinued(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			_btn_backToGame.Clicked += HandleOkClicked;
		}

		public void SetChoiceId(string choiceId)
		{
			_choiceId = choiceId;
		}

		private void HandleOkClicked()
		{
			AnswerChosen(_choiceId);
		}

		/// <summary>
		/// Returns void, so callers cannot wait on it and learn that the popup is up through
		/// QuestionShown instead.
		/// </summary>
		public async void Show(CancellationToken cancellationToken)
		{
			await _toBeContinuedPopup.PostStateMachineEventAsync("show", cancellationToken);
			QuestionShown();
		}

		public Task Close(CancellationToken cancellationToken)
		{
			return _toBeContinuedPopup.PostStateMachineEventAsync("hide", cancellationToken);
		}

		/// <summary>
		/// The control itself serves as the view's container.
		/// </summary>
		public ContainerNode ViewContainer => this;

		public Task ShowGreatChoiceAnimation(string selectedChoiceIndex, CancellationToken cancellationToken)
		{
			return Task.CompletedTask;
		}

		public Task ShowBoosterObtained(string selectedChoiceIndex, CancellationToken cancellationToken)
		{
			return Task.CompletedTask;
		}

		public Task ShowFlamesSpentAnimation(string selectedChoiceId, int remainingAmount, CancellationToken cancellationToken)
		{
			return Task.CompletedTask;
		}

		public Task ShowCoinsObtained(string selectedChoiceIndex, CancellationToken cancellationToken)
		{
			return Task.CompletedTask;
		}

		public void HideChoicePurchaseInfo(string selectedChoiceId)
		{
		}

		public void ChangeButtonActivity(bool isActive)
		{
		}

		public void ShowButtonUp(string selectedChoiceId)
		{
		}

		/// <summary>
		/// The click handler is removed before the base Dispose runs, the reverse of the order in
		/// the style choice popup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_btn_backToGame.Clicked -= HandleOkClicked;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each of these methods posts one named event to a node's state machine without waiting
		/// for it.
		/// </summary>
		public void ToBeContinuedPopup_Default()
		{
			_toBeContinuedPopup.PostStateMachineEvent("default");
		}

		public void ToBeContinuedPopup_Show()
		{
			_toBeContinuedPopup.PostStateMachineEvent("show");
		}

		public void ToBeContinuedPopup_Static()
		{
			_toBeContinuedPopup.PostStateMachineEvent("static");
		}

		public void ToBeContinuedPopup_Hide()
		{
			_toBeContinuedPopup.PostStateMachineEvent("hide");
		}

		public void Btn_backToGame_Up()
		{
			_btn_backToGame.PostStateMachineEvent("up");
		}

		/// <summary>
		/// The button is looked up inside the popup node, so that node must be found first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_toBeContinuedPopup = _sceneObject.FindById<ControlNode>("toBeContinuedPopup");
			_btn_backToGame = _toBeContinuedPopup.FindById<ButtonNode>("btn_backToGame");
			base.InitializeComponents();
		}
	}
}
