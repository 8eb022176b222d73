/*
 * Shows a countdown for an in-app item whose message data enables either timer flag, counting down
 * to the message's Expiration with the injected CountDownTimer. Each model update first stops the
 * timer and detaches its handlers, so a reused view never runs two countdowns or duplicate
 * handlers. On expiry the text shows zero and the timer stops. The timer is disposed together with
 * the view.
 */
using System;
using SF.Common.Utils;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Item
{
    public class NewsFeedTimerPresenter : PresenterBase<INewsFeedTimerView>
    {
        private readonly CountDownTimer _timer;

        public NewsFeedTimerPresenter(PresenterParameters parameters, CountDownTimer timer) : base(parameters)
        {
            _timer = timer;
            View.ModelUpdated += ModelUpdatedDecorate;
        }

        private void ModelUpdatedDecorate(NewsFeedItemModelBase model)
        {
            ModelUpdated(model as NewsFeedInAppItemModel);
        }

        private void ModelUpdated(NewsFeedInAppItemModel imageItemModel)
        {
            StopTimer();
            var userMessageData = imageItemModel.MessageModel.Data;
            // Missing message data hides the timer, the same as both flags being off.
            if ((userMessageData != null) && (userMessageData.IsTimerEnabled || userMessageData.IsTimerEnabled2))
            {
                View.ShowTimer();
                _timer.Tick += OnTimerTick;
                _timer.Expire += OnTimerExpire;
                _timer.ResetAndStart(imageItemModel.MessageModel.Expiration);
            }
            else
            {
                View.HideTimer();
            }
        }

        private void OnTimerTick(TimeSpan timeToFinish)
        {
            View.SetTimerText(timeToFinish);
        }


        private void OnTimerExpire()
        {
            // A zero remaining time is shown before stopping, so the display ends on zero.
            OnTimerTick(TimeSpan.Zero);
            _timer.Stop();
        }


        protected override void OnViewDispose()
        {
            View.ModelUpdated -= ModelUpdatedDecorate;
            StopTimer();
            _timer.Dispose();
            base.OnViewDispose();
        }

        /// <summary>
        /// Removing handlers that were never added does nothing in C#, so this runs on every
        /// update, including the first.
        /// </summary>
        private void StopTimer()
        {
            _timer.Tick -= OnTimerTick;
            _timer.Expire -= OnTimerExpire;
            _timer.Stop();
        }
    }
}
