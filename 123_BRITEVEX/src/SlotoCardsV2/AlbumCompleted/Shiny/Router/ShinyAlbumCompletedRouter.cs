/*
 * Shows the stored shiny album completions one popup at a time. OnInitialize starts
 * ProcessCompletedAlbums in the background. The router completes when processing ends, and also
 * when it throws, without logging the exception. Each album gets its own
 * ShinyAlbumCompletedPresenter child, and the next one starts only after the previous child
 * finishes.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Router.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Single.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Router
{
	internal class ShinyAlbumCompletedRouter : PresenterBase
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ShinyAlbumCompletedRouter));

		private readonly IShinyAlbumCompletedRouterInteractor _interactor;

		public ShinyAlbumCompletedRouter(IShinyAlbumCompletedRouterInteractor interactor)
		{
			_interactor = interactor;
		}

		protected override Task OnInitialize()
		{
			Observable.FromAsync(() => ProcessCompletedAlbums())
				.Then(Complete, DisposeToken)
				.Catch(ex =>
				{
					Complete();
				}, Unit.Nothing, DisposeToken);

			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnDispose()
		{
		}

		private async Task<Unit> ProcessCompletedAlbums()
		{
			var completedAlbums = _interactor.GetRegularCompletedAlbums();
			// An empty or null list only logs, and the router still completes.
			if (completedAlbums == null || completedAlbums.Length == 0)
			{
				Log.Info("No Shiny completed album.");
				return Unit.Nothing;
			}

			foreach (var completedAlbum in completedAlbums)
			{
				var albumCompletedPresenter = new ShinyAlbumCompletedPresenter.Parameters(completedAlbum);

				await AddChild<ShinyAlbumCompletedPresenter, ShinyAlbumCompletedPresenter.Parameters>(albumCompletedPresenter).Observe();

				// If this router was marked complete while a popup was showing, the remaining
				// albums are skipped.
				if (Completed)
					return Unit.Nothing;
			}

			return Unit.Nothing;
		}
	}
}
