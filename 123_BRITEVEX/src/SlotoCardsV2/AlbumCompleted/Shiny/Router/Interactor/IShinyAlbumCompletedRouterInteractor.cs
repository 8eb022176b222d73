/*
 * Shiny router contract whose single method shares the name GetRegularCompletedAlbums with the
 * regular router's method.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Router.Interactor
{
	interface IShinyAlbumCompletedRouterInteractor
	{
		AlbumCompletedInfo[] GetRegularCompletedAlbums();
	}
}
