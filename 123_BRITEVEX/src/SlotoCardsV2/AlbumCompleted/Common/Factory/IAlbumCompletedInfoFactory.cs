/*
 * Builds AlbumCompletedInfo models from completion keys together with a shared ShinyInfo, either
 * for a whole key array or for a single key. Both forms are async and take a stop token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Factory
{
	interface IAlbumCompletedInfoFactory
	{
		Task<AlbumCompletedInfo[]> BuildAlbumCompletionInfos(AlbumCompletedKeyInfo[] albumCompletedKeys,
			ShinyInfo shinyInfo, CancellationToken stopToken);

		Task<AlbumCompletedInfo> CreateAlbumCompletedInfo(AlbumCompletedKeyInfo key, ShinyInfo shinyInfo, CancellationToken stopToken);
	}
}
