/*
 * Pauses news-feed auto scroll while a finger is down and logs pause and resume analytics. A touch
 * down starts a pause: it replaces the cancellation source, pauses auto scroll under this
 * handler's own name, starts a delayed pause tracker and queues UnPause. If the touch lasts past
 * 750 ms on an image in-app item, a pause event is logged and a resume tracker is queued after
 * UnPause. Touch up or cancel then runs the queued actions in order. An uncancelled source is the
 * paused flag, and Dispose detaches from the touch panel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventStreaming;
using Monosyne;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Analytics;
using BRITEVEX.InApp.API.Analytics;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Scroll;
namespace BRITEVEX.NewsFeed.Presenter
{
	public class NewsFeedTouchPauseHandler : IDisposable
	{
		public delegate NewsFeedTouchPauseHandler Factory(NewsFeedItemModelBase[] models, NewsFeedAutoScrollHandler autoScrollHandler, NewsFeedScrollHandler scrollHandler, params WidgetNode[] touchNodes);

		/// <summary>
		/// A pause shorter than this, in milliseconds, logs no pause event and no resume event.
		/// </summary>
		private const Int32 MinPauseTimeForEventMs = 750;

		private readonly NewsFeedItemModelBase[] _models;

		private readonly NewsFeedAutoScrollHandler _autoScrollHandler;

		private readonly NewsFeedScrollHandler _scrollHandler;

		private readonly RenvatraAnalytics _analytics;

		private readonly Game _game;

		/// <summary>
		/// Cleared and refilled on each touch down and run on touch up. UnPause always comes first,
		/// so the resume event is logged after auto scroll resumes.
		/// </summary>
		private readonly List<Action> _onTouchUpActions;

		private CancellationTokenSource _pauseCancellationSource;

		public NewsFeedTouchPauseHandler(NewsFeedItemModelBase[] models, NewsFeedAutoScrollHandler autoScrollHandler, NewsFeedScrollHandler scrollHandler, RenvatraAnalytics analytics, Game game)
		{
			this._models = models;
			this._autoScrollHandler = autoScrollHandler;
			this._scrollHandler = scrollHandler;
			this._analytics = analytics;
			this._game = game;
			this._onTouchUpActions = new List<Action>();
			this._pauseCancellationSource = new CancellationTokenSource();
			// The source starts cancelled, so IsPaused starts false and the first touch down is
			// not ignored.
			this._pauseCancellationSource.Cancel();
			this._game.Platform.TouchPanel.Down += this.OnTouchDown;
			this._game.Platform.TouchPanel.Up += this.OnTouchUp;
			this._game.Platform.TouchPanel.Cancel += this.OnTouchCancel;
		}

		private Boolean IsPaused
		{
			get
			{
				return !this._pauseCancellationSource.IsCancellationRequested;
			}
		}

		private void OnTouchDown(Monosyne.Input.Touch down)
		{
			// A second finger going down during a pause is ignored, so only one pause is active at
			// a time.
			if (this.IsPaused)
			{
				return;
			}
			this._pauseCancellationSource.Cancel();
			// Clears the actions from the previous touch so they do not run again on the next
			// touch up.
			this._onTouchUpActions.Clear();
			this._pauseCancellationSource.Dispose();
			this._pauseCancellationSource = new CancellationTokenSource();
			this._autoScrollHandler.PauseAutoScroll("NewsFeedTouchPauseHandler");
			// Not awaited; the tracker runs on its own and stops when this token is cancelled.
			this.TrackScrollPauseAfterDelay(this._pauseCancellationSource.Token);
			this._onTouchUpActions.Add(new Action(this.UnPause));
		}

		private void OnTouchCancel(Monosyne.Input.Touch touch)
		{
			// A cancelled touch is treated as a touch up, so the pause still ends.
			this.OnTouchUp(touch, null);
		}

		private void OnTouchUp(Monosyne.Input.Touch down, Monosyne.Input.Touch up = null)
		{
			// Touch up events with no active pause are ignored, such as a second finger lifting
			// after UnPause has already run.
			if (!this.IsPaused)
			{
				return;
			}
			foreach (Action action in this._onTouchUpActions)
			{
				action();
			}
		}

		private void UnPause()
		{
			// Cancelling ends the pause. It also makes a pending delay throw, so a short touch
			// logs no pause event.
			this._pauseCancellationSource.Cancel();
			this._autoScrollHandler.ResumeAutoScroll("NewsFeedTouchPauseHandler");
		}

		private async void TrackScrollPauseAfterDelay(CancellationToken token)
		{
			UserMessageModel userMessageModel;
			if (this.TryGetCurrentMessage(out userMessageModel))
			{
				// Built at touch down, so the event describes the message shown when the touch
				// began, even though it is logged later.
				EventStreamEvent pauseEvent = this._analytics.CreateEventBuilder(InAppEvents.InAppUserActionEvent(userMessageModel, UserActionType.Pause)).ApplyFunnel("news_feed").Build();
				try
				{
					// Example: released at 400 ms, the delay is cancelled and nothing is logged.
					// Held for 900 ms, the pause event is logged at 750 ms and the resume event is
					// logged at release.
					await Task.Delay(MinPauseTimeForEventMs, token);
				}
				catch (TaskCanceledException)
				{
					return;
				}
				this._analytics.LogEvent(pauseEvent);
				this._onTouchUpActions.Add(new Action(this.TrackScrollResume));
			}
		}

		private void TrackScrollResume()
		{
			UserMessageModel userMessageModel;
			if (this.TryGetCurrentMessage(out userMessageModel))
			{
				EventStreamEvent eventStreamEvent = this._analytics.CreateEventBuilder(InAppEvents.InAppUserActionEvent(userMessageModel, UserActionType.Resume)).ApplyFunnel("news_feed").Build();
				this._analytics.LogEvent(eventStreamEvent);
			}
		}

		private bool TryGetCurrentMessage(out UserMessageModel messageModel)
		{
			messageModel = null;
			if (this._scrollHandler.CurrentPageIndex == -1)
			{
				return false;
			}
			// Only image in-app items supply a MessageModel here; any other item type returns
			// false and skips analytics.
			NewsFeedImageInAppItemModel newsFeedImageInAppItemModel = this._models[this._scrollHandler.CurrentPageIndex] as NewsFeedImageInAppItemModel;
			if (newsFeedImageInAppItemModel != null)
			{
				messageModel = newsFeedImageInAppItemModel.MessageModel;
				return true;
			}
			return false;
		}

		public void Dispose()
		{
			this._game.Platform.TouchPanel.Down -= this.OnTouchDown;
			this._game.Platform.TouchPanel.Up -= this.OnTouchUp;
			this._game.Platform.TouchPanel.Cancel -= this.OnTouchCancel;
			// Cancelling first stops any pending pause delay before the source is disposed.
			this._pauseCancellationSource.Cancel();
			this._pauseCancellationSource.Dispose();
		}
	}
}
