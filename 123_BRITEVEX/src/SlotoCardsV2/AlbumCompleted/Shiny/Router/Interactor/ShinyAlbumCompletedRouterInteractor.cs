/*
 * Supplies the shiny router with the completions held in the shiny storage. The storage contents
 * are copied into a new array, so later changes to the storage do not affect a loop the router is
 * already running.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Router.Interactor
{
	internal class ShinyAlbumCompletedRouterInteractor : IShinyAlbumCompletedRouterInteractor
	{
		private readonly IShinyAlbumCompletedStorage _albumCompletedStorage;

		public ShinyAlbumCompletedRouterInteractor(IShinyAlbumCompletedStorage albumCompletedStorage)
		{
			_albumCompletedStorage = albumCompletedStorage;
		}

		public AlbumCompletedInfo[] GetRegularCompletedAlbums()
		{
			return _albumCompletedStorage.CompletedAlbumsInfo.ToArray();
		}
	}
}
