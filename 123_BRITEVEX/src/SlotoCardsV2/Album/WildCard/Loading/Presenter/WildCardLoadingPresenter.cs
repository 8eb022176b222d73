/*
 * Shows an overlay while the interactor loads assets, then completes with the load result. If
 * loading throws, it shows an error popup and completes after that popup closes. The overlay is
 * hidden on dispose.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Loading.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Loading.Presenter
{
	internal class WildCardLoadingPresenter : PresenterBase<bool>
	{
		private readonly IWildCardLoadingInteractor _interactor;
		private readonly IOverlay _overlay;

		public WildCardLoadingPresenter(IWildCardLoadingInteractor interactor, IOverlay overlay)
		{
			_interactor = interactor;
			_overlay = overlay;
		}
		
		protected override Task OnInitialize()
		{
			_overlay.ShowOverlay();
			
			// A false result, meaning some asset group failed, is passed through as the result and
			// is not handled as an error.
			return Observable.FromAsync(() => _interactor.LoadAssets(DisposeToken)).Then(Complete, this.DisposeToken)
				.Catch<Unit>(OnException, this.DisposeToken);
		}

		protected override void OnDispose()
		{
			_overlay.HideOverlay();
		}
		
		private Task<Unit> OnException(Exception exception)
		{
			return AddChild<ErrorPresenter>()
				.Observe()
				.Then(() => { this.Complete(); }, this.DisposeToken);
		}
	}
}
