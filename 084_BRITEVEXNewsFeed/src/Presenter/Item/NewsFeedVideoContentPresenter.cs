/*
 * Plays the video of a video in-app item only while that item is in focus. Gaining focus starts a
 * fresh cancellation session and creates a player asynchronously. The player is installed, scaled
 * to the container and started unless focus was lost or another update began in the meantime.
 * Losing focus or disposing cancels the session and removes the player. The play, pause and mute
 * buttons drive the player, the auto-scroll handler and the global sound setting. Reaching the
 * last frame rewinds the player and arms a replay, and the sound setting found at construction is
 * restored on dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.NewsFeed.Analytics;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.NewsFeed.VideoUtil;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.VideoPlayer.Factory;
using SF.Common.Network;
using BRITEVEX.VideoPlayer.View;
using XLog;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.InApp.API.Model;
using Monosyne.Events;

namespace BRITEVEX.NewsFeed.Presenter.Item
{
    public class NewsFeedVideoContentPresenter : PresenterBase<INewsFeedVideoContentView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedVideoContentPresenter");

        private readonly NewsFeedAutoScrollHandler _autoScrollHandler;
        private readonly IVideoPlayerFactory _videoPlayerFactory;
        private readonly IWebLoader _webLoader;
        private readonly NewsFeedEventStreamLogger _eventStreamLogger;
        private readonly IGamerSettings _gamerSettings;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Sound setting at construction, compared on dispose to undo any net change made by
        /// muting.
        /// </summary>
        private readonly bool _isInitialSoundEnabled;

        private IVideoPlayer _currentPlayer;
        private NewsFeedVideoInAppItemModel _currentModel;
        /// <summary>
        /// Its token is live only while a focused session is running; every removal of the player
        /// cancels it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private bool _isReadyToReplay;

        public NewsFeedVideoContentPresenter(PresenterParameters parameters, IVideoPlayerFactory videoPlayerFactory,
            IWebLoader webLoader, NewsFeedAutoScrollHandler autoScrollHandler,
            NewsFeedEventStreamLogger eventStreamLogger,
            IGamerSettings gamerSettings, ICommandFactory commandFactory) : base(parameters)
        {
            _autoScrollHandler = autoScrollHandler;
            _videoPlayerFactory = videoPlayerFactory;
            _webLoader = webLoader;
            _eventStreamLogger = eventStreamLogger;
            _gamerSettings = gamerSettings;
            _commandFactory = commandFactory;
            // Created already cancelled, so the presenter starts in the no-session state that the
            // early-return check in ViewOnModelUpdated reads.
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationTokenSource.Cancel();

            View.ModelUpdated += ViewOnModelUpdatedDecorate;

            View.SetVideoPlaying(false);

            _isInitialSoundEnabled = IsSoundEnabled;
        }

        private bool IsSoundEnabled => _gamerSettings.SoundsEnabled.Value;

        private void ViewOnModelUpdatedDecorate(NewsFeedItemModelBase model)
        {
            ViewOnModelUpdated(model as NewsFeedVideoInAppItemModel);
        }

        private async void ViewOnModelUpdated(NewsFeedVideoInAppItemModel model)
        {
            // Nothing changes when the same model arrives and its focus already matches the
            // session state: focused with a live token, or unfocused with a cancelled one.
            if ((_currentModel == model) && (model.InFocus == !_cancellationTokenSource.IsCancellationRequested))
                return;

            // Control handlers are detached before the model changes; SetPlayer reattaches them
            // once a new player is ready.
            Unsubscribe();

            _currentModel = model;

            if (model.InFocus)
            {
                // RemovePlayer cancels the old token first, so creation still pending from an
                // earlier focus is dropped before the old source is disposed and replaced.
                RemovePlayer();

                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = new CancellationTokenSource();
                CancellationToken token = _cancellationTokenSource.Token;

                IVideoPlayer videoPlayer = await CreatePlayer(model.MessageModel, token);
                // A null player means creation failed or was discarded. A cancelled token means
                // focus moved on during the await, so the player must not be installed.
                if (videoPlayer == null || token.IsCancellationRequested)
                    return;

                SetPlayer(videoPlayer);
            }
            else
            {
                RemovePlayer();
            }
        }

        private void RemovePlayer()
        {
            View.SetVideoPlaying(false);
            _cancellationTokenSource.Cancel();
            View.RemoveVideo();

            _currentPlayer?.Dispose();
            _currentPlayer = null;
        }

        /// <summary>
        /// Builds factory parameters from the container size, the adaptive URL and a stream
        /// provider that loads the message URL through the web loader. Returns null when creation
        /// fails. A player created after the token was cancelled is disposed here, so it is not
        /// left running.
        /// </summary>
        private async Task<IVideoPlayer> CreatePlayer(UserMessageModel messageModel, CancellationToken token)
        {
            var videoPlayerFactoryParameters = new VideoPlayerFactoryParameters(
                new Size(View.VideoContainerBounds.Width, View.VideoContainerBounds.Height))
            {
                AdaptiveVideoUrl = messageModel.Data.AdaptiveVideoUrl,
                RegularVideoStreamProvider = new VideoProvider(messageModel.Url, _webLoader)
            };

            var factoryResult = await _videoPlayerFactory.CreateAsync(videoPlayerFactoryParameters, token);

            if (token.IsCancellationRequested && factoryResult.IsSuccess)
            {
                factoryResult.VideoPlayer.Dispose();
                return null;
            }

            return factoryResult.IsSuccess ? factoryResult.VideoPlayer : null;
        }

        private void SetPlayer(IVideoPlayer videoPlayer)
        {
            if (videoPlayer == null)
                return;

            _currentPlayer = videoPlayer;
            View.AddVideo(_currentPlayer.PlayerNode);

            // Scales each axis separately so the video area fills the container; e.g. a 1600×900
            // area in an 800×450 container gets 0.5 on both axes.
            float scaleX = (float) View.VideoContainerBounds.Width/_currentPlayer.VideoAreaSize.Width;
            float scaleY = (float) View.VideoContainerBounds.Height/_currentPlayer.VideoAreaSize.Height;
            _currentPlayer.PlayerNode.TransformModel.Scale = new Vector2D(scaleX, scaleY);

            // Icon and volume follow the current global sound setting: volume 1 when sound is
            // enabled and 0 when it is not.
            View.SetMutedSoundIcon(!IsSoundEnabled);
            _currentPlayer.Volume = IsSoundEnabled ? 1 : 0;

            // A new player always starts from the beginning, so the finished and replay flags are reset.
            _currentModel.Finished = false;
            _isReadyToReplay = false;
                
            // Playback starts before the control and player handlers are attached.
            Play();
            Subscribe();
        }

        private void Subscribe()
        {
            View.PlayClicked += OnPlayClicked;
            View.PauseClicked += OnPauseClicked;
            View.MuteClicked += Mute;
            View.UnMuteClicked += UnMute;
            _currentPlayer.OnLastFrameReached += OnLastFrameReached;
            _currentPlayer.OnExceptionOccured += CurrentPlayerOnExceptionOccured;
        }

        /// <summary>
        /// Player events are detached only when a player exists; view events can always be removed.
        /// </summary>
        private void Unsubscribe()
        {
            View.PlayClicked -= OnPlayClicked;
            View.PauseClicked -= OnPauseClicked;
            View.MuteClicked -= Mute;
            View.UnMuteClicked -= UnMute;
            if (_currentPlayer != null)
            {
                _currentPlayer.OnExceptionOccured -= CurrentPlayerOnExceptionOccured;
                _currentPlayer.OnLastFrameReached -= OnLastFrameReached;
            }
        }

        /// <summary>
        /// Marks the item finished, logs it and shows the stopped state, then rewinds the player.
        /// During the awaited Reset, both the Play handler and this handler are detached, so a tap
        /// or a second end signal cannot act on a resetting player.
        /// </summary>
        private async void OnLastFrameReached()
        {
            _currentModel.Finished = true;
            _eventStreamLogger.LogVideoFinished(_currentModel.MessageModel);

            View.SetVideoPlaying(false);
            View.PlayClicked -= OnPlayClicked;
            _currentPlayer.OnLastFrameReached -= OnLastFrameReached;

            // The token is read before the await; if the session was cancelled during Reset, the
            // player may already be removed, so nothing is touched afterwards.
            CancellationToken token = _cancellationTokenSource.Token;
            // Set before the await so the next Play click is handled as a replay.
            _isReadyToReplay = true;
            await _currentPlayer.Reset();
            if (!token.IsCancellationRequested)
            {
                _currentPlayer.Pause();
                _currentPlayer.OnLastFrameReached += OnLastFrameReached;
                View.PlayClicked += OnPlayClicked;
            }
        }

        /// <summary>
        /// Only logs the exception message; playback state is left as it is.
        /// </summary>
        private static void CurrentPlayerOnExceptionOccured(Exception exception)
        {
            Log.Error(exception.Message);
        }

        /// <summary>
        /// A replay restarts the auto-scroll timeout instead of logging a resume; in both cases
        /// auto-scroll resumes and playback starts.
        /// </summary>
        private void OnPlayClicked()
        {
            if (_isReadyToReplay)
            {
                _autoScrollHandler.ResetTimeout();
                _isReadyToReplay = false;
            }
            else
            {
                _eventStreamLogger.LogVideoResumed(_currentModel.MessageModel);
            }

            _autoScrollHandler.ResumeAutoScroll(nameof(NewsFeedVideoContentPresenter));
            Play();
        }

        /// <summary>
        /// Logs the pause, holds auto-scroll under this presenter's name and pauses playback.
        /// </summary>
        private void OnPauseClicked()
        {
            _eventStreamLogger.LogVideoPaused(_currentModel.MessageModel);
            _autoScrollHandler.PauseAutoScroll(nameof(NewsFeedVideoContentPresenter));
            Pause();
        }

        private void Play()
        {
            _currentPlayer.Play();
            View.SetVideoPlaying(true);
        }

        private void Pause()
        {
            _currentPlayer.Pause();
            View.SetVideoPlaying(false);
        }

        /// <summary>
        /// Mute and UnMute change the player volume and icon at once, then run the sound-settings
        /// toggle command.
        /// </summary>
        private void Mute()
        {
            _currentPlayer.Volume = 0;
            View.SetMutedSoundIcon(true);
            ToggleSoundSettings();
        }

        private void UnMute()
        {
            _currentPlayer.Volume = 1;
            View.SetMutedSoundIcon(false);
            ToggleSoundSettings();
        }

        private void ToggleSoundSettings()
        {
            _commandFactory.Get<IToggleSoundSettingsCommand>().Execute();
        }

        /// <summary>
        /// Detaches handlers and removes the player, then runs the toggle command once more if the
        /// sound setting differs from its value at construction. For example, sound enabled at
        /// start and muted once leaves the setting different, so one more toggle is run.
        /// </summary>
        protected override void OnViewDispose()
        {
            Unsubscribe();
            RemovePlayer();
            View.ModelUpdated -= ViewOnModelUpdatedDecorate;

            if (_isInitialSoundEnabled != IsSoundEnabled)
            {
                ToggleSoundSettings();
            }

            base.OnViewDispose();
        }
    }
}
