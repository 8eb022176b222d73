/*
 * Moves the news feed to the next page once the current item has been shown for its
 * AutoScrollTimeMs. While active and unpaused, each frame pulse adds the frame delta to a timer.
 * When time is up and the next page is available, the handler reports a finished scroll and asks
 * the scroll handler to move one page forward, wrapping if needed. The scroll handler's
 * CurrentPageChanged event calls back into HandlePageChange. That method resets the timer and
 * pauses, decides whether the new item auto scrolls, and raises the finished and started events.
 * Pauses are keyed by source name, so several callers can pause independently.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.NewsFeed.Analytics;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Model;
namespace BRITEVEX.NewsFeed.Presenter.Scroll
{
	public class NewsFeedAutoScrollHandler : IDisposable
	{
		private readonly NewsFeedItemModelBase[] _models;

		private readonly NewsFeedScrollHandler _scrollHandler;

		private readonly IFramePulse _framePulse;

		private readonly NewsFeedItemsAvailabilityMonitor _availabilityMonitor;

		/// <summary>
		/// Auto scroll stays paused until every named source has resumed; adding the same name
		/// twice counts once.
		/// </summary>
		private readonly HashSet<String> _pauseSources;

		private NewsFeedItemModelBase _currentModel;

		/// <summary>
		/// Set only in ResumeAutoScroll, and true only when CanAutoScroll passes for the current
		/// model.
		/// </summary>
		private Boolean _isActive;

		public event Action<Int32> AutoScrollStarted = delegate { };

		public event Action<Int32, NewsFeedAutoScrollFinishSource> AutoScrollFinished = delegate { };

		public NewsFeedAutoScrollHandler(NewsFeedItemModelBase[] models, NewsFeedScrollHandler scrollHandler, IFramePulse framePulse, NewsFeedItemsAvailabilityMonitor availabilityMonitor)
		{
			this._models = models;
			this._scrollHandler = scrollHandler;
			this._framePulse = framePulse;
			this._availabilityMonitor = availabilityMonitor;
			this._pauseSources = new HashSet<String>();
			this._scrollHandler.CurrentPageChanged += this.HandlePageChange;
			this._framePulse.FramePulsate += this.FramePulseOnFramePulsate;
			// A single item has nothing to scroll to.
			this.IsAutoScrollEnabled = (models.Length > 1);
		}

		public Boolean IsAutoScrollEnabled { get; }

		public Single CurrentTimeSelectedMs { get; private set; }

		private Boolean Paused
		{
			get
			{
				return this._pauseSources.Count != 0;
			}
		}

		private Boolean IsTimeElapsed
		{
			get
			{
				// The comparison is strictly greater, so with a 3000 ms limit the timer must pass
				// 3000.
				return this._currentModel != null && this.CurrentTimeSelectedMs > this._currentModel.AutoScrollTimeMs;
			}
		}

		private Boolean IsNextPageAvailable
		{
			get
			{
				// The bounds check runs before indexing. With no page shown (-1), the next page is
				// 0.
				return this._scrollHandler.CurrentPageIndex + 1 < this._models.Length && this._availabilityMonitor.IsItemAvailable(this._models[this._scrollHandler.NextPageIndex]);
			}
		}

		private void FramePulseOnFramePulsate(Single deltaTime)
		{
			if (!this._isActive || this.Paused)
			{
				return;
			}
			// The delta is added directly, so it must be in the same unit as AutoScrollTimeMs.
			this.CurrentTimeSelectedMs += deltaTime;
			if (this.IsTimeElapsed && this.IsNextPageAvailable)
			{
				this.SendFinishLog(this._scrollHandler.CurrentPageIndex, NewsFeedAutoScrollFinishSource.Elapsed);
				// Looping is requested; SetCurrentPage still rejects anything at or beyond
				// AvailableInARowCount.
				this._scrollHandler.ChangeCurrentPage(1, true);
			}
		}

		private void HandlePageChange(Int32 pageIndex)
		{
			// Runs while _currentModel is still the page being left. An unexpired timer means
			// something other than auto scroll changed the page, so the finish is reported as user
			// forced.
			if (!this.IsTimeElapsed)
			{
				this.SendFinishLogWrapped(delegate()
				{
					this.SendFinishLog(this._scrollHandler.PreviousPageIndex, NewsFeedAutoScrollFinishSource.UserForced);
				});
			}
			this._currentModel = this._models[pageIndex];
			// Drops pauses from the previous page, such as a touch that is still held.
			this._pauseSources.Clear();
			this.ResetTimeout();
			// A null source removes nothing; the call only recomputes _isActive for the new model.
			this.ResumeAutoScroll(null);
			this.SendFinishLogWrapped(delegate()
			{
				this.AutoScrollStarted(pageIndex);
			});
		}

		public void ResetTimeout()
		{
			this.CurrentTimeSelectedMs = 0f;
		}

		public void PauseAutoScroll(String source)
		{
			this._pauseSources.Add(source);
		}

		public void ResumeAutoScroll(String source = null)
		{
			if (source != null)
			{
				this._pauseSources.Remove(source);
			}
			this._isActive = this.CanAutoScroll();
		}

		private Boolean CanAutoScroll()
		{
			if (this._currentModel != null && this._currentModel.AutoScrollTimeMs > 0)
			{
				NewsFeedInAppItemModel newsFeedInAppItemModel = this._currentModel as NewsFeedInAppItemModel;
				if (newsFeedInAppItemModel != null)
				{
					// Only unseen messages (ViewCount 0) auto scroll; an item already viewed is
					// not timed out again.
					return newsFeedInAppItemModel.MessageModel.ViewCount == 0;
				}
			}
			return false;
		}

		public void Dispose()
		{
			this._framePulse.FramePulsate -= this.FramePulseOnFramePulsate;
			this._scrollHandler.CurrentPageChanged -= this.HandlePageChange;
		}

		private void SendFinishLogWrapped(Action sendingAction)
		{
			// Items without a positive timeout send no auto-scroll events.
			if (this._currentModel != null && this._currentModel.AutoScrollTimeMs > 0)
			{
				sendingAction();
			}
		}

		private void SendFinishLog(Int32 page, NewsFeedAutoScrollFinishSource finishSource)
		{
			// -1 means no page was shown before, so no finish is reported.
			if (page > -1)
			{
				this.AutoScrollFinished(page, finishSource);
			}
		}
	}
}
