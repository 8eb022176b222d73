/*
 * Drives the stamp card progress view's panels and its last-stamp animation.
 * ShowLastStampAnimation adds event filters to the view's animation container. Its returned task
 * completes when the hiding stage starts or when the token is cancelled, whichever comes first.
 * When the stamp finishes coming up, the card presenter highlights its last stamp.
 */
namespace BRITEVEX.StampCards.View.Presenter
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Monosyne.Events.Filters;
    using SF.Common;
    using BRITEVEX.StampCards.View.Presenter.Interfaces;
    using BRITEVEX.Presenters.Presenter;

    public class StampCardProgressPresenter : PresenterBase<IStampCardProgressView>
    {
        readonly IStampCardPaymentPageView _stampCardViewPresenter;

        public StampCardProgressPresenter(PresenterParameters parameters, IStampCardPaymentPageView stampCardViewPresenter) : base(parameters)
        {
            _stampCardViewPresenter = stampCardViewPresenter;
        }

        public Task ShowLastStampPanel()
        {
            return View.ShowLastStampPanel();
        }

        public Task ShowLastStampAnimation(CancellationToken cancellationToken)
        {
            // TrySetResult lets both the event and the cancellation complete the same source;
            // whichever comes second does nothing instead of throwing.
            var taskCompletion = new TaskCompletionSource<Monosyne.Unit>();

            Action HidingAnimationStart = () =>
            {
                taskCompletion.TrySetResult(Monosyne.Unit.Nothing);
            };

            View.AnimationContainer.EventFilters.Add(new EventFilterByEventName("HidingAnimationStarted", HidingAnimationStart));
            cancellationToken.Register(() =>
            {
                taskCompletion.TrySetResult(Monosyne.Unit.Nothing);
            });

            View.ShowLastStampAnimation();

            Action onEndAnimation = () =>
            {
                _stampCardViewPresenter.HighlightLastStamp();
            };

            // The returned task does not wait for this highlight; it only happens through the
            // animation event.
            View.AnimationContainer.EventFilters.Add(new EventFilterByEventName("FinishedComingUpStamp", onEndAnimation));

            return taskCompletion.Task;
        }
        
        public Task ShowStampPanel() => View.ShowStampPanel();

        public Task HideStampPanel() => View.HideStampPanel();

    }
}
