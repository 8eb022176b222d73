/*
 * Drives a two-option prompt, keep playing or unlock now, and reports the chosen id through
 * AnswerChosen. The constructor picks each option from the choice array by its Type string, writes
 * each option's formatted average bet into the view and subscribes to four view events, and
 * OnViewDispose removes the same four. Unlock now passes through a confirmation dialog. While the
 * dialog is open both main buttons are ignored, and only confirming emits the unlock id. The
 * animation and button members of IStoriesQuestion do nothing here and return completed tasks.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.Platform;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Views.Common;

namespace BRITEVEX.Stories.Presenters.Common
{
    [UsedImplicitly]
    public class StoriesNewContentAvailablePresenter : PresenterBase<IStoriesNewContentAvailableView>, IStoriesQuestion
    {
        private readonly StoryChoiceModel _keepPlayingModel;
        private readonly StoryChoiceModel _unlockNowModel;
        /// <summary>
        /// Set by ShowUnlockConfirmationDialog and cleared by HideUnlockConfirmationDialog; both
        /// main button handlers check it.
        /// </summary>
        private bool _isConfirmationOpened;
        /// <summary>
        /// Starts as an empty handler, so Invoke needs no null check even with no subscribers.
        /// </summary>
        public event Action<string> AnswerChosen = a => { };

        public StoriesNewContentAvailablePresenter(
            PresenterParameters parameters,
            StoryChoiceModel[] choiceModels
            )
            : base(parameters)
        {
            // FirstOrDefault leaves a field null when no choice has that exact Type; the setup
            // methods then leave the view alone, and the handlers emit an empty string instead of
            // an id.
            _keepPlayingModel = choiceModels.FirstOrDefault(model => model.Type == "keep_playing");
            _unlockNowModel = choiceModels.FirstOrDefault(model => model.Type == "unlock_now");
            SetupKeepPlayingChoice();
            SetupUnlockNowChoice();
            View.UnlockNowClicked += UnlockNowClickedHandler;
            View.KeepPlayingClicked += KeepPlayingClickedHandler;
            View.UnlockNowConfirmedClicked += UnlockConfirmedHandler;
            View.ConfirmationDialogCancelClicked += HideUnlockConfirmationDialog;
        }

        private void SetupKeepPlayingChoice()
        {
            if (_keepPlayingModel != null) {
                View.SetKeepPlayingAverageBet(FormatCoins(_keepPlayingModel.AverageBet));
            }
        }

        private void SetupUnlockNowChoice()
        {
            if (_unlockNowModel != null) {
                View.SetUnlockNowAverageBet(FormatCoins(_unlockNowModel.AverageBet));
            }
        }

        /// <summary>
        /// Fire-and-forget; QuestionShown is raised only after the view's ShowQuestion task
        /// finishes.
        /// </summary>
        public async void Show(CancellationToken cancellationToken)
        {
            await View.ShowQuestion(cancellationToken);
            QuestionShown.Invoke();
        }
        
        public event Action QuestionShown = () => { };

        public Task Close(CancellationToken cancellationToken)
        {
            return View.HideQuestion(cancellationToken);
        }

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

        public Task ShowGreatChoiceAnimation(string selectedChoiceIndex)
        {
            return Task.CompletedTask;
        }

        public void ShowButtonUp(string selectedChoiceId)
        {
            
        }

        ContainerNode IStoriesPopup.ViewContainer => ViewContainer;

        private void KeepPlayingClickedHandler()
        {
            // Ignored while the confirmation dialog is open, so keep playing cannot be chosen
            // behind it.
            if (_isConfirmationOpened) return;
            AnswerChosen.Invoke(_keepPlayingModel?.Id ?? string.Empty);
        }

        /// <summary>
        /// The dialog is hidden and the flag reset before listeners hear the answer, so their
        /// handlers already see the closed state.
        /// </summary>
        private void UnlockConfirmedHandler()
        {
            HideUnlockConfirmationDialog();
            AnswerChosen.Invoke(_unlockNowModel?.Id ?? string.Empty);
        }

        /// <summary>
        /// A second click while the dialog is open does not show it again.
        /// </summary>
        private void UnlockNowClickedHandler()
        {
            if (_isConfirmationOpened) return;
            ShowUnlockConfirmationDialog();
        }

        private void ShowUnlockConfirmationDialog()
        {
            _isConfirmationOpened = true;
            View.ShowUnlockNowConfirmationDialog();
        }

        private void HideUnlockConfirmationDialog()
        {
            _isConfirmationOpened = false;
            View.HideUnlockNowConfirmationDialog();
        }
        
        /// <summary>
        /// Passes the fixed arguments 0, 2 and an empty string to CoinsShortFormatter for both
        /// average-bet labels.
        /// </summary>
        public string FormatCoins(double coinsValue)
        {
            return CoinsShortFormatter.Format(coinsValue, 0, 2, "");
        }

        /// <summary>
        /// Removes exactly the four handlers the constructor added, before base disposal runs.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.UnlockNowClicked -= UnlockNowClickedHandler;
            View.KeepPlayingClicked -= KeepPlayingClickedHandler;
            View.UnlockNowConfirmedClicked -= UnlockConfirmedHandler;
            View.ConfirmationDialogCancelClicked -= HideUnlockConfirmationDialog;
            base.OnViewDispose();
        }
    }
}
