/*
 * Works out which album is current, stores it, then loads that album's state through the album
 * loader. The semaphore covers only this choice and is released before the load, which the album
 * loader serializes itself. A stored current album is reused unless forceUpdate is set.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service;
using Nito.AsyncEx;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
	internal class LoadCurrentAlbumCommand : ILoadCurrentAlbumCommand
	{
		private readonly ILoadAlbumCommand _loadAlbumCommand;
		private readonly ILoadAlbumsInfoCommand _loadAlbumsInfoCommand;
		private readonly IAlbumsStorageMutable _storage;
		private readonly IShinyInfoProvider _shinyInfoProvider;

		private readonly AsyncSemaphore _loadSemaphore = new AsyncSemaphore(1);

		public LoadCurrentAlbumCommand(ILoadAlbumCommand loadAlbumCommand,
									   ILoadAlbumsInfoCommand loadAlbumsInfoCommand,
									   IAlbumsStorageMutable storage,
									   IShinyInfoProvider shinyInfoProvider)
		{
			_loadAlbumCommand = loadAlbumCommand;
			_loadAlbumsInfoCommand = loadAlbumsInfoCommand;
			_storage = storage;
			_shinyInfoProvider = shinyInfoProvider;
		}

		public async Task<AlbumState> Execute(bool forceUpdate = false, bool useClosedAlbums = false)
		{
			try
			{
				await _loadSemaphore.WaitAsync();

				var currentAlbumInfo = _storage.CurrentAlbum;
				if (currentAlbumInfo == null || forceUpdate)
				{
					var knownAlbums = await _loadAlbumsInfoCommand.LoadAlbumsInfo();
					// The first album in the collection with the Opened state is chosen. When a
					// forced update finds none and closed albums are not allowed, the stored
					// current album becomes null.
					currentAlbumInfo = knownAlbums.FirstOrDefault(a => a.State == AlbumInfoState.Opened);

					if (currentAlbumInfo == null && useClosedAlbums)
					{
						var shinyInfo = await _shinyInfoProvider.GetShinyInfo();
						// Falls back to the highest album id. If that id belongs to a shiny album,
						// its regular partner from the collection is used instead, or null if the
						// partner is not in the collection.
						currentAlbumInfo = knownAlbums.OrderByDescending(a => a.Id).FirstOrDefault();
						if (currentAlbumInfo != null && shinyInfo.AlbumsInfo.TryGetByShinyId(currentAlbumInfo.Id, out var shinyAlbum))
						{
							currentAlbumInfo = knownAlbums.FirstOrDefault(a => a.Id == shinyAlbum.RegularAlbumId);
						}
					}

					_storage.SetCurrentAlbum(currentAlbumInfo);
				}
			}
			finally
			{
				_loadSemaphore.Release();
			}

			if (_storage.CurrentAlbum == null)
			{
				// Returns null when no current album could be chosen; the album loader is not
				// called.
				return null;
			}

			var albumId = _storage.CurrentAlbum.Id;
			// -1 lets the album loader take the iteration from the album info.
			var iteration = -1;
			return await _loadAlbumCommand.Execute(albumId, iteration, forceUpdate, ignoreShiny: false);
		}
	}
}
