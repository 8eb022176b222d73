/*
 * Shows a question with a row of answer buttons and relays the clicked choice id through
 * AnswerChosen. AddButtons lays out, adds and subscribes the buttons and keeps them in _buttons,
 * and every later call finds a button in that list by ChoiceId. Close and OnViewDispose
 * unsubscribe the buttons again. Per-choice animations go through ShowButtonAnimation, which
 * completes at once when no button has the id. Spending flames first animates the view's balance
 * and then the button's payment effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Platform;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Presenters.Util;
using BRITEVEX.Stories.Views.Common;

namespace BRITEVEX.Stories.Presenters.Common
{
    [UsedImplicitly]
    public class StoriesQuestionPresenter : PresenterBase<IStoriesQuestionView>, IStoriesQuestion
    {
        private readonly CancellationTokenSource _disposeTokenSource;
        public event Action<string> AnswerChosen = a => { };
        public event Action QuestionShown = () => { };

        /// <summary>
        /// Filled only by AddButtons and never cleared, so calling AddButtons twice accumulates
        /// buttons from both calls.
        /// </summary>
        private readonly List<StoryAnswerButton> _buttons = new List<StoryAnswerButton>();

        public StoriesQuestionPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            _disposeTokenSource = new CancellationTokenSource();
        }

        public void SetQuestionText(string questionText)
        {
            View.SetQuestionText(questionText);
        }

        public void ChangeBackground(AbstractNode background)
        {
            View.ChangeBackground(background);
        }

        public async void Show(CancellationToken cancellationToken)
        {
            await View.ShowQuestion(cancellationToken);
            QuestionShown.Invoke();
        }

        public void SetFlamesAmount(int flamesAmount)
        {
            View.SetFlamesAmount(flamesAmount, false, default);
        }

        /// <summary>
        /// Sets BlockEvents only on buttons added so far; buttons added later keep their own
        /// setting.
        /// </summary>
        public void ChangeButtonActivity(bool isActive)
        {
            foreach (var button in _buttons) {
                button.BlockEvents = !isActive;
            }
        }

        public void AddButtons(StoryAnswerButton[] elements, bool flamesEnabled, bool userHasFlames)
        {
            // With flames enabled, a temporary node is inserted at index 1 of the layout list, so
            // SetPositions gets one more slot than there are buttons, right after the first one.
            // That node is disposed at once and never added to the view. First throws on an empty
            // array, so this mode needs at least one button.
            var buttonsWithElement = elements.Cast<AbstractNode>().ToList();
            if (flamesEnabled) {
                // The badge argument is true when the user has no flames.
                View.ShowFlamesBadge(!userHasFlames);
                var element = new AbstractNode(elements.First().Game);
                buttonsWithElement.Insert(1, element);
                element.DisposeIfNotNull();
            }
            StoryChoiceButtonLayout.SetPositions(buttonsWithElement.ToArray(), View.Width);
            foreach (var button in elements) {
                View.AddElement(button);
                _buttons.Add(button);
                button.ChoiceSelected += OnChoiceSelected;
            }
        }

        /// <summary>
        /// Does nothing when no button has the id.
        /// </summary>
        public void ShowButtonUp(string selectedChoiceId)
        {
            var button = _buttons.FirstOrDefault(b => b.ChoiceId == selectedChoiceId);
            button?.ShowButtonUp();
        }

        /// <summary>
        /// Highlights the matching button before telling listeners; if ids repeat, only the first
        /// match is highlighted.
        /// </summary>
        private void OnChoiceSelected(string choiceId)
        {
            _buttons.FirstOrDefault(b => b.ChoiceId == choiceId)?.ShowSelection();
            AnswerChosen.Invoke(choiceId);
        }

        protected override void OnViewDispose()
        {
            _disposeTokenSource.Cancel();
            _disposeTokenSource.Dispose();
            foreach (var button in _buttons) {
                button.ChoiceSelected -= OnChoiceSelected;
            }
            base.OnViewDispose();
        }

        /// <summary>
        /// Unsubscribing here means clicks during the closing animation no longer emit answers.
        /// Removing the handler again in OnViewDispose does nothing for delegates that are already
        /// gone.
        /// </summary>
        public Task Close(CancellationToken token)
        {
            foreach (var button in _buttons) {
                button.ChoiceSelected -= OnChoiceSelected;
                button.Hide();
            }

            return View.StartClosing(token);
        }

        public Task ShowGreatChoiceAnimation(string selectedChoiceId, CancellationToken cancellationToken)
        {
            return ShowButtonAnimation(selectedChoiceId, b => b.ShowGreatChoiceAnimation(cancellationToken));
        }

        public Task ShowBoosterObtained(string selectedChoiceId, CancellationToken cancellationToken)
        {
            return ShowButtonAnimation(selectedChoiceId, b => b.ShowGiftBoxAnimation(cancellationToken));
        }

        public Task ShowCoinsObtained(string selectedChoiceId, CancellationToken cancellationToken)
        {
            return ShowButtonAnimation(selectedChoiceId, b => b.ShowCoinRewardAnimation(cancellationToken));
        }

        /// <summary>
        /// Skips the button effect if the token was cancelled while the balance animated; the token
        /// is not checked again after that.
        /// </summary>
        public async Task ShowFlamesSpentAnimation(string selectedChoiceId, int remainingAmount, CancellationToken cancellationToken)
        {
            await View.SetFlamesAmount(remainingAmount, true, cancellationToken);
            if (!cancellationToken.IsCancellationRequested) {
                await ShowButtonAnimation(selectedChoiceId, b => b.ShowPaymentSuccessful(cancellationToken));
            }
        }

        /// <summary>
        /// Does nothing when no button has the id.
        /// </summary>
        public void HideChoicePurchaseInfo(string selectedChoiceId)
        {
            var button = _buttons.FirstOrDefault(b => b.ChoiceId == selectedChoiceId);
            button?.HidePurchaseInfo();
        }

        /// <summary>
        /// Sets the button's fly target to half the view width before starting the animation; for
        /// example, a width of 1080 gives 540.
        /// </summary>
        private Task ShowButtonAnimation(
            string selectedChoiceId,
            Func<StoryAnswerButton, Task> animation)
        {
            var button = _buttons.FirstOrDefault(b => b.ChoiceId == selectedChoiceId);
            if (button == null) {
                return Task.CompletedTask;
            }

            button.SetFlyTarget(View.Width / 2);
            return animation.Invoke(button);
        }
        
        ContainerNode IStoriesPopup.ViewContainer => ViewContainer;
    }
}
