/*
 * Loads the shiny counterpart of a regular album. If the provider has no shiny info, or the id is
 * not a regular album with a shiny partner, the result is null, so passing a shiny album's own id
 * also gives null. The partner is loaded with the loader's default arguments, so its iteration
 * comes from the album info and a cached state is reused.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Command;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
	public class LoadShinyAlbumCommand : ILoadShinyAlbumCommand
	{
		private readonly IShinyInfoProvider _shinyInfoProvider;
		private readonly ILoadAlbumCommand _loadAlbumCommand;

		public LoadShinyAlbumCommand(
			IShinyInfoProvider shinyInfoProvider,
			ILoadAlbumCommand loadAlbumCommand)
		{
			_shinyInfoProvider = shinyInfoProvider;
			_loadAlbumCommand = loadAlbumCommand;
		}

		public async Task<AlbumState> Execute(int albumId)
		{
			var shinyInfo = await _shinyInfoProvider.GetShinyInfo();
			if (shinyInfo == null)
			{
				return null;
			}

			var isOwnerOfShiny = shinyInfo.AlbumsInfo.TryGetByRegularId(albumId, out ShinyAlbumInfo shinyAlbumInfo);
			if (isOwnerOfShiny)
			{
				var shinyAlbumState = await _loadAlbumCommand.Execute(shinyAlbumInfo.ShinyAlbumId);
				return shinyAlbumState;
			}

			return null;
		}
	}
}
