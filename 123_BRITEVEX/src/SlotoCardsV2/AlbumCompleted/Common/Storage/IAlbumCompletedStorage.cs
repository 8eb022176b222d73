/*
 * Accumulates completed album infos through AddCompletedAlbum and exposes them to readers only as
 * a read-only list.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Storage
{
	interface IAlbumCompletedStorage
	{
		void AddCompletedAlbum(AlbumCompletedInfo completedAlbum);

		IReadOnlyList<AlbumCompletedInfo> CompletedAlbumsInfo { get; }
	}
}
