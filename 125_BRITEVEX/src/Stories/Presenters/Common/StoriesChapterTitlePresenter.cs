/*
 * Shows a chapter title with its question text, then answers the question with the question's
 * first choice. It does this either when the scene is touched or when an auto-close countdown runs
 * out. The constructor fills the view, subscribes to touches and builds the timer in a stopped
 * state. Show starts the countdown only after the view's show animation completes, then raises
 * QuestionShown. Whichever of touch or timeout comes first detaches both callbacks, so only that
 * one raises AnswerChosen. The reward and button operations of the question interface do nothing
 * here.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Views.Common;

namespace BRITEVEX.Stories.Presenters.Common
{
    public class StoriesChapterTitlePresenter : 
        PresenterBase<IStoriesChapterTitleView>, IStoriesQuestion, IStoriesPopup
    {
        private readonly Monosyne.GameTimer _autoCloseTimer;
        /// <summary>
        /// Id of the first choice; this popup offers no other answer, so both touch and timeout
        /// report this id.
        /// </summary>
        private readonly string _choiceId;
        public event Action<string> AnswerChosen = a => { };

        public event Action QuestionShown = () => { };
        ContainerNode IStoriesPopup.ViewContainer => ViewContainer;
        
        public StoriesChapterTitlePresenter(
            PresenterParameters parameters,
            StoryCutSceneModel cutSceneModel) : base(parameters)
        {
            View.SetTexts(cutSceneModel.ChapterIndex, cutSceneModel.Question.Question);
            View.SceneTouched += OnViewSceneTouched;
            // Index 0 is read unconditionally, so a question with no choices throws here.
            _choiceId = cutSceneModel.Question.Choices[0].Id;
            // Seconds converted to milliseconds, e.g. AutoCloseTimeSec 5 gives 5000.
            _autoCloseTimer = new Monosyne.GameTimer(cutSceneModel.AutoCloseTimeSec * 1000);
            // Stopped at once so the countdown begins only in Show, after the question is visible.
            _autoCloseTimer.Stop();
            _autoCloseTimer.Elapsed += OnTimerElapsed;
        }

        /// <summary>
        /// async void, so callers cannot await it or see its exceptions; Reset before Start means
        /// time spent in the show animation does not count toward the timeout.
        /// </summary>
        public async void Show(CancellationToken cancellationToken)
        {
            await View.ShowQuestion(cancellationToken);
            _autoCloseTimer.Reset();
            _autoCloseTimer.Start();
            QuestionShown();
        }
        
        public Task Close(CancellationToken cancellationToken)
        {
            // Stopping first keeps the countdown from choosing an answer while the close animation
            // runs.
            _autoCloseTimer.Stop();
            return View.Close(cancellationToken);
        }

        /// <summary>
        /// This and the following members satisfy the question interface with no effect; the
        /// task-returning ones complete immediately, so awaiting callers continue at once.
        /// </summary>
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

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // Detaching both callbacks means a late touch or timer tick after disposal raises no
            // answer.
            View.SceneTouched -= OnViewSceneTouched;
            StopTimer();
        }
        
        /// <summary>
        /// Mirrors OnViewSceneTouched: whichever runs first detaches the other, so only one answer
        /// is reported.
        /// </summary>
        private void OnTimerElapsed()
        {
            View.SceneTouched -= OnViewSceneTouched;
            StopTimer();
            SetAnswerChosen();
        }

        private void SetAnswerChosen()
        {
            AnswerChosen(_choiceId);
        }

        private void OnViewSceneTouched()
        {
            View.SceneTouched -= OnViewSceneTouched;
            StopTimer();
            SetAnswerChosen();
        }

        private void StopTimer()
        {
            if (_autoCloseTimer != null)
            {
                // Detaching Elapsed as well as stopping means a later Reset and Start in Show can
                // no longer produce an answer.
                _autoCloseTimer.Elapsed -= OnTimerElapsed;
                _autoCloseTimer.Stop();
            }
        }
    }
}
