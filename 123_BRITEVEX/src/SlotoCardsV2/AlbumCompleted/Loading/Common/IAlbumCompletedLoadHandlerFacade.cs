/*
 * Handles a whole array of completed album infos in one call, unlike the single-album
 * IAlbumCompletedLoadHandler.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Common
{
	interface IAlbumCompletedLoadHandlerFacade
	{
		void HandleCompletedAlbums(AlbumCompletedInfo[] completedAlbum);
	}
}
