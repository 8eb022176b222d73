/*
 * Sorts loaded completions by taking in only the shiny ones. HandleCompletedAlbum adds a shiny
 * album to the shiny storage and returns true. A non-shiny album is left untouched and false is
 * returned, with true meaning the album was claimed here.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Handler;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Loading.Handler
{
	internal class ShinyAlbumCompletedLoadHandler : IShinyAlbumCompletedLoadHandler
	{
		private readonly IShinyAlbumCompletedStorage _albumCompletedStorage;

		public ShinyAlbumCompletedLoadHandler(IShinyAlbumCompletedStorage albumCompletedStorage)
		{
			_albumCompletedStorage = albumCompletedStorage;
		}

		public bool HandleCompletedAlbum(AlbumCompletedInfo completedAlbum)
		{
			var isShiny = completedAlbum.IsShiny;

			if (isShiny)
			{
				_albumCompletedStorage.AddCompletedAlbum(completedAlbum);
			}

			return isShiny;
		}
	}
}
