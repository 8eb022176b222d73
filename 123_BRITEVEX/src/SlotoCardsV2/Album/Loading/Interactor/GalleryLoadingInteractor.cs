/*
 * Prepares the gallery by loading shared asset groups and the album state in parallel, reporting
 * success only if every part succeeded and the stop token was not cancelled. The album branch
 * loads the album chosen by the gallery context, or the current album when the context has no
 * positive id, and may also load its shiny variant. It then fetches album-specific assets and
 * finally records a CollectionInfo in the albums storage. Storage gets collection info only after
 * the specific assets load, so a failed or cancelled load writes none.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Loading.Interactor
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;

	using DynamicConfig;

	using BRITEVEX.RemoteResourcesExtensions.Assets;
	using BRITEVEX.SlotoCardsV2.Album.Common.Command;
	using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
	using BRITEVEX.SlotoCardsV2.Album.Common.Model;
	using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
	using BRITEVEX.SlotoCardsV2.API.Gallery;
	using XLog;

	internal class GalleryLoadingInteractor : IGalleryLoadingInteractor
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("GalleryLoadingInteractor");

		private readonly IRemoteAssetsHandler _assetsHandler;

		private readonly ILoadCurrentAlbumCommand _loadCurrentAlbumCommand;

		private readonly ILoadAlbumCommand _loadAlbumCommand;

		private readonly ILoadShinyAlbumCommand _loadShinyAlbumCommand;

		private readonly IGalleryContext _galleryContext;

		private readonly IAlbumToCollectionMapping _albumToCollectionMapping;

		private readonly IAlbumsStorageMutable _albumsStorage;

		private readonly IDynamicConfig _dynamicConfig;

		private readonly IShinableAlbumFlagProvider _shinableAlbumFlagProvider;

		public GalleryLoadingInteractor(
			IRemoteAssetsHandler assetsManager,
			ILoadCurrentAlbumCommand loadCurrentAlbumCommand,
			ILoadAlbumCommand loadAlbumCommand,
			ILoadShinyAlbumCommand loadShinyAlbumCommand,
			IGalleryContext galleryContext,
			IDynamicConfig dynamicConfig,
			IAlbumToCollectionMapping albumToCollectionMapping,
			IAlbumsStorageMutable albumsStorage,
			IShinableAlbumFlagProvider shinableAlbumFlagProvider)
		{
			this._assetsHandler = assetsManager;
			this._loadCurrentAlbumCommand = loadCurrentAlbumCommand;
			this._loadAlbumCommand = loadAlbumCommand;
			this._loadShinyAlbumCommand = loadShinyAlbumCommand;
			this._galleryContext = galleryContext;
			this._albumToCollectionMapping = albumToCollectionMapping;
			this._albumsStorage = albumsStorage;
			this._dynamicConfig = dynamicConfig;
			this._shinableAlbumFlagProvider = shinableAlbumFlagProvider;
		}

		public async Task<bool> LoadGallery(CancellationToken stopToken)
		{
			// The configured timeout applies only to the card assets request; the other requests
			// pass none.
			var assetsDownloadTimeout = this._dynamicConfig.Get<int>("collectibles:sloto_cards_assets_download_timeout");
			var tasks = new[]
							{
								this._assetsHandler.RequestAndWait("collectibles_popups", stopToken),
								this._assetsHandler.RequestAndWait(GalleryAssetsTags.AlbumsCommonTag, stopToken),
								this._assetsHandler.RequestAndWait("slotocardsv2_card", stopToken, assetsDownloadTimeout),
								this.LoadAlbumStateAndSpecificAlbumAssets(stopToken)
							};

			// WhenAll waits for every task, and a faulted task makes this await throw instead of
			// returning false.
			await Task.WhenAll(tasks);

			// Cancellation is checked after all tasks end, so a cancelled load returns false even
			// if each request reported success.
			return !stopToken.IsCancellationRequested && tasks.All(t => t.Result);
		}

		private async Task<bool> LoadAlbumStateAndSpecificAlbumAssets(CancellationToken stopToken)
		{
			// A null album state skips asset loading and storage and makes this branch return
			// false.
			var albumState = await this.LoadAlbumState();
			if (albumState != null)
			{
				var allRequiredWereLoaded = await this.LoadAlbumSpecificAssets(albumState.Id, stopToken);

				if (!allRequiredWereLoaded || stopToken.IsCancellationRequested)
				{
					return false;
				}

				var collectionId = this._albumToCollectionMapping.GetCollectionId(albumState.Id);
				var albumInfo = this._albumsStorage.GetAlbumInfo(albumState.Id);
				// The max reached iteration falls back to 0 when storage has no info for the
				// album.
				var collectionInfo = new Common.Storage.CollectionInfo(collectionId, albumState.Id, albumState.Iteration, albumInfo?.MaxReachedIteration ?? 0);
				this._albumsStorage.SetCollectionInfo(collectionInfo);
			}

			return albumState != null;
		}

		private async Task<AlbumState> LoadAlbumState()
		{
			AlbumState albumState;

			// A positive context id loads that specific album after clearing the stored current
			// album; zero or negative uses the current album command.
			if (this._galleryContext.AlbumId > 0)
			{
				this._albumsStorage.SetCurrentAlbum(null);
				albumState = await this._loadAlbumCommand.Execute(this._galleryContext.AlbumId, this._galleryContext.IterationId, true, false, this._galleryContext.AggregatedState);
			}
			else
			{
				albumState = await this._loadCurrentAlbumCommand.Execute();
			}

			// For example, context id 0 with a loaded state of id 30 gives 30, while context id 25
			// stays 25 even if albumState is null.
			var albumId = this._galleryContext.AlbumId <= 0 && albumState != null ? albumState.Id : this._galleryContext.AlbumId;

			// The shiny album is loaded only when the provider reports it available, and its
			// result is not used here.
			if (this._shinableAlbumFlagProvider.IsShinableAvailableByRegularAlbumId(albumId))
			{
				await this._loadShinyAlbumCommand.Execute(albumId);
			}

			return albumState;
		}

		private async Task<bool> LoadAlbumSpecificAssets(int albumId, CancellationToken stopToken)
		{
			var assetsRequired = GalleryAssetsTags.GetAssetsForAlbum(albumId);
			// Null means the album has no specific tags, which counts as success.
			if (assetsRequired == null)
			{
				Log.Info($"No album specific assets required for album: {albumId}");
				return true;
			}

			var loadingTasks = new List<Task<bool>>();

			Log.Info($"Loading album specific assets for album {albumId}: {string.Join(",", assetsRequired)}");

			foreach (var assetsTag in assetsRequired)
			{
				var loadingTask = this._assetsHandler.RequestAndWait(assetsTag, stopToken);
				loadingTasks.Add(loadingTask);
			}

			await Task.WhenAll(loadingTasks);

			return loadingTasks.All(task => task.Result) && !stopToken.IsCancellationRequested;
		}
	}
}
