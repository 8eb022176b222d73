/*
 * Receives one AlbumCompletedInfo and returns a bool to its caller.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Handler
{
	interface IAlbumCompletedLoadHandler
	{
		bool HandleCompletedAlbum(AlbumCompletedInfo completedAlbum);
	}
}
