/*
 * Feeds the album background with async lookups for the cover, primary and secondary image URLs.
 * It also exposes the album state as a read-only reactive property that callers can observe for
 * changes.
 */
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
	public interface IAlbumBgInteractor
	{
		Task<string> GetCoverUrl();
		Task<string> GetPrimaryBgUrl();
		Task<string> GetSecondaryBgUrl();
        IReadOnlyProperty<AlbumState> State { get; }
    }
}
