/*
 * Supplies the array of regular completed album infos for the router to use.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Router.Interactor
{
	interface IAlbumCompletedRegularRouterInteractor
	{
		AlbumCompletedInfo[] GetRegularCompletedAlbums();
	}
}
