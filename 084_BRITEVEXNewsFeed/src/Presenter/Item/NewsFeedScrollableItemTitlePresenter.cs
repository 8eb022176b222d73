/*
 * Fills a title progress bar with how much of the selected item's auto-scroll time has passed. On
 * each model update it takes the item's AutoScrollTimeMs and refreshes once. It subscribes to the
 * view's frame pulse only when the item is selected and that time is positive; otherwise the bar
 * reads 0.
 */
using Monosyne.Utils;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Item
{
    public class NewsFeedScrollableItemTitlePresenter : NewsFeedItemTitlePresenter
    {
        private readonly NewsFeedAutoScrollHandler _autoScrollHandler;
        private int _scrollTimeMs;

        public NewsFeedScrollableItemTitlePresenter(PresenterParameters parameters,
            NewsFeedItemsAvailabilityMonitor itemsAvailabilityMonitor, NewsFeedAutoScrollHandler autoScrollHandler) : base(parameters, itemsAvailabilityMonitor)
        {
            _autoScrollHandler = autoScrollHandler;
        }

        protected override void OnViewDispose()
        {
            View.FramePulse.FramePulsate -= UpdateProgress;

            base.OnViewDispose();
        }

        protected override void OnModelUpdated(NewsFeedItemModelBase model)
        {
            base.OnModelUpdated(model);

            _scrollTimeMs = model.AutoScrollTimeMs;


            // Detached before any re-adding, so repeated updates never register the frame handler
            // twice.
            View.FramePulse.FramePulsate -= UpdateProgress;

            // Refreshed at once so the bar matches the new item before the next frame; dt defaults
            // to 0 for this direct call.
            UpdateProgress();

            if (IsSelected && _scrollTimeMs > 0)
            {
                View.FramePulse.FramePulsate += UpdateProgress;
            }
        }

        private void UpdateProgress(float dt = 0)
        {
            if ((_scrollTimeMs == 0) || !IsSelected)
            {
                View.Progress.Numeric.Value = 0;
                return;
            }

            // The handler's elapsed selected time over the item's scroll time, passed through
            // MathHelper.Clamp; the check above keeps a zero scroll time from reaching this
            // division.
            float unboundedValue = _autoScrollHandler.CurrentTimeSelectedMs / _scrollTimeMs;
            View.Progress.Numeric.Value = MathHelper.Clamp(unboundedValue);
        }
    }
}
