/*
 * Loading interactor contract with a synchronous check of AlbumCompletedParameters and two
 * cancellable async loads, one for assets and one for completion info. Each of the three returns a
 * bool.
 */
using System.Threading;
using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Interactor
{

	interface IAlbumCompletedLoadingInteractor
	{
		bool CheckAlbumCompletedParameters(AlbumCompletedParameters parameters);

		Task<bool> LoadAssets(CancellationToken stopToken);

		Task<bool> LoadAlbumCompletionInfo(AlbumCompletedParameters parameters, CancellationToken stopToken);
	}

}
