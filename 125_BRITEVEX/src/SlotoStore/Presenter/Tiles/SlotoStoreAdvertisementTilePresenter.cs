/*
 * Fills a store tile with an advertisement once the view delivers its content. The content may be
 * a video or an image, optionally covered by a full-size touch area that hands the user message to
 * the "InApps" remote handler. Video players are created asynchronously through the factory and
 * fitted to the tile container. The tile's mute and unmute controls change the player volume and
 * also toggle the game-wide sound setting. On view dispose the player is torn down, and the sound
 * setting is toggled back if it differs from its value when the tile was created.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using Linq.Extras;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Shared.VideoPlayer;
using BRITEVEX.Shared.VideoPlayer.AssetServiceVideo;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;
using BRITEVEX.VideoPlayer.Factory;
using BRITEVEX.VideoPlayer.View;

namespace BRITEVEX.SlotoStore.Presenter.Tiles
{
    [UsedImplicitly]
    public class SlotoStoreAdvertisementTilePresenter : PresenterBase<ISlotoStoreAdvertisementTileView>
    {
        private readonly IWebImageLoader _webImageLoader;
        private readonly IVideoPlayerFactory _videoPlayerFactory;
        private readonly IWebLoader _webLoader;
        private readonly GenericCommandProxy _commandProxy;
        /// <summary>
        /// One token source for the tile's lifetime. Once cancelled, by a failed load or by
        /// disposal, it stays cancelled.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Captured at construction so OnViewDispose can restore the game-wide sound setting.
        /// </summary>
        private readonly bool _isInitialSoundEnabled;
        private readonly IGamerSettings _gamerSettings;
        private readonly ICommandFactory _commandFactory;

        private IVideoPlayer _videoPlayer;
        private WebImageCachedNode _imageNode;
        /// <summary>
        /// Set by either the image or the video branch; CreateCtaTile needs it already set.
        /// </summary>
        private ContainerNode _advertisementContainer;
        private WidgetNode _ctaNode;
        private UserMessageModel _userMessage;

        public SlotoStoreAdvertisementTilePresenter(PresenterParameters parameters, IWebImageLoader webImageLoader, IVideoPlayerFactory videoPlayerFactory,
            IWebLoader webLoader, GenericCommandProxy commandProxy, IGamerSettings gamerSettings, ICommandFactory commandFactory) : base(parameters)
        {
            _webImageLoader = webImageLoader;
            _videoPlayerFactory = videoPlayerFactory;
            _webLoader = webLoader;
            _commandProxy = commandProxy;
            _gamerSettings = gamerSettings;
            _commandFactory = commandFactory;
            View.OnTileContentReceived += ViewOnModelUpdated;
            _cancellationTokenSource = new CancellationTokenSource();
            _isInitialSoundEnabled = IsSoundEnabled;
        }

        private bool IsSoundEnabled => _gamerSettings.SoundsEnabled.Value;

        private void OnTouch(WidgetNode arg1, AbstractTouchEvent arg2)
        {
            // Unsubscribing first means the in-app action runs at most once per tile.
            _ctaNode.TouchEvent -= OnTouch;

            _commandProxy.Execute("InApps", "HandleInAppAction", _userMessage);
        }

        private void ViewOnModelUpdated(SlotoStoreTileContent tileContent)
        {
            // One-shot handler: any later content from the view is ignored.
            View.OnTileContentReceived -= ViewOnModelUpdated;

            if (tileContent.AdvertisementTileInfo == SlotoStoreAdvertisementTileInfo.Empty)
            {
                return;
            }

            // The video and image checks are independent. The CTA check follows, so a CTA attaches
            // to whichever container was just set.
            if (tileContent.AdvertisementTileInfo.Type == SlotoStoreAdvertisementType.Video)
            {
                // The container is assigned synchronously before PlayVideoTile's first await, so
                // the CTA node below is added before the player node.
                CreateVideoTile(tileContent);
            }

            // An image tile with no stream creates no container, which also prevents any CTA.
            if (tileContent.AdvertisementTileInfo.Type == SlotoStoreAdvertisementType.Image && tileContent.AdvertisementTileInfo.ImageStream != null)
            {
                CreateImageTile(tileContent.AdvertisementTileInfo.ImageStream);
            }

            if (tileContent.AdvertisementTileInfo.UserMessage != null)
            {
                _userMessage = tileContent.AdvertisementTileInfo.UserMessage;
                CreateCtaTile();
            }
        }

        private void CreateCtaTile()
        {
            if (_advertisementContainer != null)
            {
                _ctaNode = new WidgetNode(_advertisementContainer.Game);
                // The touch area matches the full size of the container at the moment of creation.
                _ctaNode.TouchableArea = new Rectangle(_advertisementContainer.BoundingRect.Size());
                _ctaNode.TouchEvent += OnTouch;

                _advertisementContainer.AddChild(_ctaNode);
            }
        }

        private void CreateImageTile(System.IO.Stream imageStream)
        {
            _advertisementContainer = View.GetAdvertisementImageTile();
            _imageNode = new WebImageCachedNode(_advertisementContainer.Game, _webImageLoader);
            _imageNode.Stream = imageStream;
            _advertisementContainer.AddChild(_imageNode);
        }

        private void CreateVideoTile(SlotoStoreTileContent tileContent)
        {
            _advertisementContainer = View.GetAdvertisementVideoTile();
            // Not awaited; PlayVideoTile runs up to its first await and finishes later.
            PlayVideoTile(tileContent);
        }

        private async Task PlayVideoTile(SlotoStoreTileContent tileContent)
        {
            // The projection is the container's size placed at the origin, in the container's own
            // coordinates.
            var projection = new RectangleF(0, 0, (float)_advertisementContainer.BoundingRect.Width, (float)_advertisementContainer.BoundingRect.Height);
            var videoUrl = tileContent.AdvertisementTileInfo.VideoUrl;

            if (videoUrl.IsNullOrEmpty())
            {
                // An empty URL cancels the shared token before the factory call, and
                // CreateVideoPlayer then sets no stream source.
                _cancellationTokenSource.Cancel();
            }

            var result = await CreateVideoPlayer(videoUrl, videoUrl, projection, 1F, _cancellationTokenSource.Token);

            if (!result.IsSuccess)
            {
                _cancellationTokenSource.Cancel();
                // On failure no listeners or mute handlers are attached, so RemoveVideoListeners
                // later finds a null player and does nothing.
                return;
            }

            _videoPlayer = result.VideoPlayer;

            AddVideoListeners();

            // The icon and the initial volume both follow the current game-wide sound setting.
            View.SetMutedSoundIcon(!IsSoundEnabled);

            View.MuteClicked += Mute;
            View.UnMuteClicked += UnMute;

            _advertisementContainer.AddChild(_videoPlayer.PlayerNode);
            // Uses the same visible-scale coefficient of 1 that was passed to CreateVideoPlayer.
            TransformVideoNode(projection, 1);

            _videoPlayer.Volume = IsSoundEnabled ? 1 : 0;
            _videoPlayer.Play();
        }

        private Task<VideoPlayerFactoryResult> CreateVideoPlayer(string regularVideoUrl, string adaptiveVideoUrl, RectangleF projection, float videoVisibleScaleCoefficient, CancellationToken disposeToken)
        {
            // Texture limits are derived from the projection and the visible-scale coefficient.
            var parameters = new VideoPlayerFactoryParameters(VideoPlayerAlignmentHelper.CalculateVideoTextureLimits(projection, videoVisibleScaleCoefficient));

            // The regular stream provider and the adaptive URL are set independently;
            // PlayVideoTile passes the same URL for both.
            if (!regularVideoUrl.IsNullOrEmpty())
            {
                var regularVideoStreamProvider = new SimpleVideoStreamProvider(_webLoader, regularVideoUrl);
                parameters.RegularVideoStreamProvider = regularVideoStreamProvider;
            }

            if (!adaptiveVideoUrl.IsNullOrEmpty())
            {
                parameters.AdaptiveVideoUrl = adaptiveVideoUrl;
            }

            return _videoPlayerFactory.CreateAsync(parameters, disposeToken);
        }

        private void TransformVideoNode(RectangleF projection, float videoVisibleScaleCoefficient)
        {
            var videoSize = _videoPlayer.VideoAreaSize;
            var scaleFactor = VideoPlayerAlignmentHelper.CalcVideoScaleFactor(projection, videoSize, videoVisibleScaleCoefficient);

            VideoPlayerAlignmentHelper.ConfigureVideoObject(_videoPlayer.PlayerNode, videoSize, projection, scaleFactor);
        }

        private void AddVideoListeners()
        {
            _videoPlayer.OnLastFrameReached += OnVideoEnded;
        }

        private void RemoveVideoListeners()
        {
            // Mute and unmute handlers are removed under the same guard because they are only
            // attached after a player was created.
            if (_videoPlayer != null)
            {
                _videoPlayer.OnLastFrameReached -= OnVideoEnded;
                View.MuteClicked -= Mute;
                View.UnMuteClicked -= UnMute;
            }
        }

        /// <summary>
        /// Besides silencing this player, it flips the game-wide sound setting.
        /// </summary>
        private void Mute()
        {
            _videoPlayer.Volume = 0;
            View.SetMutedSoundIcon(true);
            ToggleSoundSettings();
        }

        private void UnMute()
        {
            _videoPlayer.Volume = 1;
            View.SetMutedSoundIcon(false);
            ToggleSoundSettings();
        }

        private void ToggleSoundSettings()
        {
            _commandFactory.Get<IToggleSoundSettingsCommand>().Execute();
        }

        private void OnVideoEnded()
        {
            // Listeners are removed when the last frame is reached, including mute and unmute, but
            // the player itself is kept until RemovePlayer.
            RemoveVideoListeners();
        }

        private void RemovePlayer()
        {
            RemoveVideoListeners();
            // Cancelling stops a pending player creation that is still in flight when the tile is
            // disposed.
            _cancellationTokenSource.Cancel();
            _videoPlayer?.Dispose();
            _videoPlayer = null;
        }

        protected override void OnViewDispose()
        {
            View.OnTileContentReceived -= ViewOnModelUpdated;
            RemovePlayer();

            // Restores the setting after an odd number of toggles: starting with sound on and
            // muting once leaves it off, so it is toggled back on. Muting and then unmuting needs
            // no restore.
            if (_isInitialSoundEnabled != IsSoundEnabled)
            {
                ToggleSoundSettings();
            }
            
            base.OnViewDispose();
        }
    }
}
