/*
 * Starts a new iteration of the current album by clearing its stored reward and external reward
 * and then reloading the current album. It then publishes a NewIterationStarted event with the
 * reloaded album id and iteration plus the first upcoming album id, if any. CurrentAlbum must be
 * set on entry, since its id is read without a null check.
 */
namespace BRITEVEX.SlotoCardsV2.Album.RecompletionV2
{
	using System.Threading.Tasks;

	using EventBus;

	using BRITEVEX.SlotoCardsV2.Album.Common.Command;
	using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
	using BRITEVEX.SlotoCardsV2.API.Model;
	using System.Linq;

	internal class StartNewIterationCommand : IStartNewIterationCommand
	{
		private readonly IAlbumsStorageMutable _albumsStorage;

		private readonly ILoadCurrentAlbumCommand _loadCurrentAlbumCommand;

		private readonly IEventBusPublisher _eventBusPublisher;

		public StartNewIterationCommand(
			IAlbumsStorageMutable albumsStorage,
			ILoadCurrentAlbumCommand loadCurrentAlbumCommand,
			IEventBusPublisher eventBusPublisher)
		{
			this._albumsStorage = albumsStorage;
			this._loadCurrentAlbumCommand = loadCurrentAlbumCommand;
			this._eventBusPublisher = eventBusPublisher;
		}

		public async Task Execute()
		{
			var albumId = this._albumsStorage.CurrentAlbum.Id;
			this._albumsStorage.SetAlbumReward(albumId, null);
			this._albumsStorage.SetAlbumExternalReward(albumId, null);

			await this._loadCurrentAlbumCommand.Execute();

			// Fields stay at their defaults when the reload leaves no current album.
			var currentAlbumInfo = new CurrentAlbumInfo();

			if (this._albumsStorage.CurrentAlbum != null)
			{
				currentAlbumInfo.CurrentAlbumId = this._albumsStorage.CurrentAlbum.Id;
				currentAlbumInfo.CurrentIteration = this._albumsStorage.CurrentAlbum.Iteration;
			}

			if (_albumsStorage.KnownAlbums.Any(p => p.State == Common.Model.AlbumInfoState.Upcoming))
			{
				// When several albums are upcoming, the first in KnownAlbums order is reported.
				currentAlbumInfo.PendingAlbumId = _albumsStorage.KnownAlbums.First(p => p.State == Common.Model.AlbumInfoState.Upcoming).Id;
			}

            this._eventBusPublisher.Publish("BRITEVEX.SlotoCardsV2", "NewIterationStarted", currentAlbumInfo);
		}
	}
}
