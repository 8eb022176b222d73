/*
 * Drives the album-completed flow for a set of completed album keys. With no albums it completes
 * immediately. Otherwise it runs three children in strict order: a loading presenter given the
 * parameters, then the shiny album router, then the regular album router. After the last one it
 * completes itself.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Router;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Router;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Root
{
	public class AlbumCompletedRootRouter : PresenterBase
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(AlbumCompletedRootRouter));

		private readonly AlbumCompletedParameters _parameters;

		public AlbumCompletedRootRouter(AlbumCompletedParameters parameters)
		{
			_parameters = parameters;
		}

		protected override Task OnInitialize()
		{
			// A null parameters object and a null or empty album array are all treated as having
			// nothing to show.
			if (_parameters?.CompletedAlbums == null || _parameters.CompletedAlbums.Length == 0)
			{
				Log.Info("No completed albums.");
				Complete();
				return Task.CompletedTask;
			}

			Observable.FromAsync(Loading)
				.Then(x => ShowShinyAlbumCompleted(), DisposeToken)
				.Then(x => ShowRegularAlbumCompleted(), DisposeToken)
				.Then(x => { Complete(); }, DisposeToken);

			return Task.CompletedTask;
		}

		protected override void OnDispose()
		{
		}

		private async Task<Unit> Loading()
		{
			// The loading child reports success as a boolean. When it reports false, the failure
			// is logged and this router is completed.
			if (!await AddChild<AlbumCompletedLoadingPresenter, AlbumCompletedParameters>(_parameters).ObserveWithResult())
			{
				Log.Error("Album completion isn't loaded");
				Complete();
			}

			return Unit.Nothing;
		}

		private async Task<Unit> ShowRegularAlbumCompleted()
		{
			await AddChild<AlbumCompletedRegularRouter>().Observe();
			return Unit.Nothing;
		}

		private async Task<Unit> ShowShinyAlbumCompleted()
		{
			await AddChild<ShinyAlbumCompletedRouter>().Observe();
			return Unit.Nothing;
		}
	}
}
