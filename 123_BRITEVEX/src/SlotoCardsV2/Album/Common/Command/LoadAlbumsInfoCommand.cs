/*
 * Fetches the album collection from the gallery service and replaces the storage's known album
 * list with it. It returns the storage's known albums rather than the fetched list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
	public class LoadAlbumsInfoCommand : ILoadAlbumsInfoCommand
	{
		private readonly IGalleryService _service;
		private readonly IAlbumsStorageMutable _storage;

		public LoadAlbumsInfoCommand(IAlbumsStorageMutable storage, IGalleryService service)
		{
			_storage = storage;
			_service = service;
		}

		public async Task<IReadOnlyCollection<AlbumInfo>> LoadAlbumsInfo()
		{
			AlbumCollection gallery = await _service.GetAlbumCollection();
			_storage.SetKnownAlbums(gallery.Albums.ToList());
			return _storage.KnownAlbums;
		}
	}
}
