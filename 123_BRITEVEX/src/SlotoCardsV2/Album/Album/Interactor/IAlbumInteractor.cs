/*
 * Core album contract: it exposes the album id and iteration, raises an event asking to close the
 * album, initializes asynchronously and checks, with cancellation, whether a given album id is
 * archived.
 */
using System;
using System.Threading;
using Monosyne;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
	public interface IAlbumInteractor
	{
		int AlbumId { get; }
		int Iteration { get; }
        event Action CloseAlbum;
		Task<Unit> Initialize();
		Task<bool> IsArchived(int interactorAlbumId, CancellationToken cancellationToken);
}
}
