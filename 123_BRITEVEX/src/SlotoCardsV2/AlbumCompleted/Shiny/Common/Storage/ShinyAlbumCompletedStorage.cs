/*
 * Gives shiny completions their own storage type while reusing the shared album-completed storage
 * unchanged.
 */
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Common.Storage
{
	internal class ShinyAlbumCompletedStorage : AlbumCompletedStorage, IShinyAlbumCompletedStorage
	{
	}
}
