/*
 * Loads the dynamic text assets for one playlist cover and turns them into a cover model. It
 * fetches five keys through the cache, then downloads the content image and then the background
 * image from URLs stored under two of those keys, and finally reads the three text keys. Every
 * failure logs a debug line and returns the shared Empty model, so callers need only a reference
 * check.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common.Logging;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.MachinePlaylists.Model;
using BRITEVEX.MachinePlaylists.Model.CoverImage;

namespace BRITEVEX.MachinePlaylists.Service.AssetsLoader
{
    public class MachinePlaylistsDynamicAssetsLoader : IMachinePlaylistsDynamicAssetsLoader
    {
        /// <summary>
        /// Asset keys requested for each cover; two hold image URLs and three hold texts.
        /// </summary>
        private const string PlaylistName = "playlist_name";
        private const string PlaylistDescription = "playlist_description";
        private const string PlaylistTextColor = "playlist_text_color";
        private const string CoverBackground = "cover_background";
        private const string CoverContent = "cover_content";
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(MachinePlaylistsDynamicAssetsLoader));

        private readonly Monosyne.Game _game;
        private readonly WebImageLoader _webImageLoader;
        private readonly IDynamicAssetsService _assetsService;

        public MachinePlaylistsDynamicAssetsLoader(IDynamicAssetsService assetsService, WebImageLoader webImageLoader,
            Monosyne.Game game)
        {
            _game = game;
            _assetsService = assetsService;
            _webImageLoader = webImageLoader;
        }

        public async Task<MachinePlaylistsDynamicAssetsModel> Load(string assetsId, CancellationToken token)
        {
            var assets = new[] {PlaylistName, PlaylistDescription, PlaylistTextColor, CoverBackground, CoverContent};
            var cover = await _assetsService.GetTextAssetsWithCache(assetsId, assets, token);
            // Cancellation is checked after the fetch returns, so a cancelled load yields Empty
            // even if data arrived.
            if (token.IsCancellationRequested || cover.IsNullOrEmpty())
            {
                Log.Debug(LogCategory.Feature, $"Failed to load MachinePlaylist assets for assetId:{assetsId}");
                return MachinePlaylistsDynamicAssetsModel.Empty;
            }

            // The content image is required first; a missing key fails before any image is
            // requested.
            if (!cover.TryGetValue(CoverContent, out var coverContentImageUrl))
            {
                Log.Debug(LogCategory.Feature, $"Failed to load MachinePlaylist cover content for assetId:{assetsId}");
                return MachinePlaylistsDynamicAssetsModel.Empty;
            }

            // Each download awaits in turn, so the background is fetched only after the content
            // image succeeds.
            var coverContentImage = await GetCoverImage(coverContentImageUrl);
            if (coverContentImage == null)
            {
                Log.Debug(LogCategory.Feature,
                    $"Failed to load MachinePlaylist cover content image by the URL:{coverContentImageUrl}");
                return MachinePlaylistsDynamicAssetsModel.Empty;
            }

            if (!cover.TryGetValue(CoverBackground, out var coverBackgroundImageUrl))
            {
                Log.Debug(LogCategory.Feature, $"Failed to load MachinePlaylist cover background for assetId:{assetsId}");
                return MachinePlaylistsDynamicAssetsModel.Empty;
            }

            var coverBackground = await GetCoverImage(coverBackgroundImageUrl);
            if (coverBackground == null)
            {
                Log.Debug(LogCategory.Feature,
                    $"Failed to load MachinePlaylist cover background image by the URL:{coverBackgroundImageUrl}");
                return MachinePlaylistsDynamicAssetsModel.Empty;
            }

            // Texts are checked last, so a cover missing any of the three text keys still costs
            // both downloads before returning Empty.
            if (cover.TryGetValue(PlaylistName, out var playlistName) &&
                cover.TryGetValue(PlaylistDescription, out var playlistDescription) &&
                cover.TryGetValue(PlaylistTextColor, out var playlistTextColor))
            {
                return new MachinePlaylistsDynamicAssetsModel(playlistName, playlistDescription, playlistTextColor,
                    coverBackground.Node, coverContentImage.Node);
            }

            Log.Debug(LogCategory.Feature, $"Failed to load MachinePlaylist cover texts for assetId:{assetsId}");
            return MachinePlaylistsDynamicAssetsModel.Empty;
        }

        /// <summary>
        /// Creates a new image item for each call, passing the URL through as given, even when it
        /// is null.
        /// </summary>
        private async Task<IMachinePlaylistCoverImageItem?> GetCoverImage(string? url)
        {
            var coverImage = new MachinePlaylistCoverImageItem(_game, _webImageLoader);
            // Returns the item only when the load reports success; otherwise the result is null
            // and the caller treats it as a failure.
            return await coverImage.InitCoverImage(url) ? coverImage : null;
        }
    }
}
