/*
 * Shows an overlay, runs the gallery load and completes with its boolean result; if the load
 * throws, it shows an error presenter and completes after that presenter ends.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Loading.Presenter
{
	using System;
	using System.Threading.Tasks;

	using SF.Common;

	using BRITEVEX.SlotoCardsV2.Album.Loading.Interactor;
	using BRITEVEX.Viper;
	using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

	using SF.Common.View;

	internal class GalleryLoadingPresenter : PresenterBase<bool>
	{
		private readonly IGalleryLoadingInteractor _interactor;
		private readonly IOverlay _overlay;
		public GalleryLoadingPresenter(
			IGalleryLoadingInteractor interactor,
			IOverlay overlay)
		{
			this._interactor = interactor;
			this._overlay = overlay;
		}

		protected override Task OnInitialize()
		{
			_overlay.ShowOverlay();
			// FromAsync puts the load call into the observable chain, and DisposeToken both stops
			// the interactor and cancels the continuations.
			return Observable.FromAsync(()=>this._interactor.LoadGallery(DisposeToken))
										.Then(this.Complete, this.DisposeToken)
										.Catch(this.OnException, this.DisposeToken);
		}

		protected override void OnDispose()
		{
		}

		private Task<Monosyne.Unit> OnException(Exception exception)
		{
			return this.AddChild<ErrorPresenter>().Observe().Then(this.Complete, this.DisposeToken);
		}
	}
}
