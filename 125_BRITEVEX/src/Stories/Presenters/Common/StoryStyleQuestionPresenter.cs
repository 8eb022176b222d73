/*
 * Runs a select-then-submit style question. Clicking a style button selects it, Submit emits the
 * selected choice id and Cancel emits the default choice id. SetContent sets the question text,
 * lays out and adds the buttons and subscribes to their clicks. SetDefaultChoiceId supplies the
 * cancel answer. Submit stays inert until a button has been picked, and the view's submit is
 * enabled on the first pick.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using BRITEVEX.Platform;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Presenters.Util;
using BRITEVEX.Stories.Views.Common;

namespace BRITEVEX.Stories.Presenters.Common
{
    [UsedImplicitly]
    public class StoryStyleQuestionPresenter : PresenterBase<IStoryStyleQuestionView>, IStoriesQuestion
    {
        private string _defaultChoiceId;
        private StoryStyleChoiceButton[] _buttons;
        private StoryStyleChoiceButton _currentSelectedButton;
        private string _currentSelectedChoiceId;
        public event Action<string> AnswerChosen = a => { };
        public event Action QuestionShown = () => { };

        public StoryStyleQuestionPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            View.SubmitClicked += HandleSubmitClicked;
            View.CancelClicked += HandleCancelClicked;
        }

        public async void Show(CancellationToken cancellationToken)
        {
            await View.Show(cancellationToken);
            QuestionShown.Invoke();
        }

        public Task Close(CancellationToken cancellationToken)
        {
            return View.Hide(cancellationToken);
        }

        public Task ShowGreatChoiceAnimation(string selectedChoiceIndex, CancellationToken cancellationToken)
        {
            // Ignores the choice id and runs one animation for the whole question.
            return View.ShowGreatChoiceAnimation(cancellationToken);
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

        /// <summary>
        /// Cancel emits whatever this holds, which is null if it was never set.
        /// </summary>
        public void SetDefaultChoiceId(string defaultChoiceId)
        {
            _defaultChoiceId = defaultChoiceId;
        }

        public void ShowButtonUp(string selectedChoiceId)
        {
            
        }

        public void SetContent(StoryStyleChoiceButton[] buttons, string question)
        {
            View.SetQuestion(question);
            // Buttons are positioned across the choice container's width, not the whole view's.
            StoryChoiceButtonLayout.SetPositions(buttons.Cast<AbstractNode>().ToArray(), View.ChoiceContainerWidth);
            // Replaces any earlier array without unsubscribing its buttons, so only the latest set
            // is unsubscribed on dispose.
            _buttons = buttons;
            foreach (var button in _buttons) {
                View.AddElement(button);
                button.Clicked += HandleClicked;
            }
        }

        ContainerNode IStoriesPopup.ViewContainer => ViewContainer;

        private void HandleCancelClicked()
        {
            AnswerChosen.Invoke(_defaultChoiceId);
        }

        /// <summary>
        /// Submitting before any selection emits nothing.
        /// </summary>
        private void HandleSubmitClicked()
        {
            if (!string.IsNullOrEmpty(_currentSelectedChoiceId)) {
                AnswerChosen.Invoke(_currentSelectedChoiceId);
            }
        }

        /// <summary>
        /// On the first click no button is tracked yet, so every button is deselected and submit is
        /// enabled once; later clicks only deselect the previous button. Clicking the selected
        /// button again deselects it and then selects it again.
        /// </summary>
        private void HandleClicked(string choiceId, StoryStyleChoiceButton button)
        {
            if (_currentSelectedButton != null) {
                _currentSelectedButton.Deselect();
            }
            else {
                foreach (var styleChoiceButton in _buttons) {
                    styleChoiceButton.Deselect();
                }
                View.EnableSubmit();
            }
            _currentSelectedButton = button;
            _currentSelectedChoiceId = choiceId;
            _currentSelectedButton.Select();
        }

        /// <summary>
        /// Base disposal runs first, then the handlers are removed. SetContent must have run,
        /// because _buttons is iterated without a null check.
        /// </summary>
        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            foreach (var button in _buttons) {
                button.Clicked -= HandleClicked;
            }
            View.SubmitClicked -= HandleSubmitClicked;
            View.CancelClicked -= HandleCancelClicked;
        }
    }
}
