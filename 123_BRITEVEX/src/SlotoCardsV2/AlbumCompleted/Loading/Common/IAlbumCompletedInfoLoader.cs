/*
 * Two async loads: info for the given completed album keys, cancellable by a stop token, and the
 * ShinyInfo that the IAlbumCompletedInfoFactory methods also take.
 */
using System.Threading;
using System.Threading.Tasks;

using Monosyne;

using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Common
{
	using Bonuses.API.Command;
	using SlotoCardsV2.CardsReceivedCommon.Command;

	interface IAlbumCompletedInfoLoader
	{
		Task<Unit> LoadAlbumsInfo(AlbumCompletedKeyInfo[] completedAlbums, CancellationToken stopToken);
		Task<ShinyInfo> LoadShinyInfo();
	}
}
