/*
 * Opens the gallery through the gallery helper in the injected view context when the popup close
 * result carries the OpenGallery flag, then completes. Without the flag it completes at once.
 * GalleryRouterPresenterParameter carries the close result into the constructor. Errors add the
 * error presenter, and the presenter completes once that one finishes.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.CardsReceived.Presenter;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Helper;
using BRITEVEX.SlotoCardsV2.Gallery.Gallery.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter
{
    public class GalleryRouterPresenterParameter
    {
        public CardsReceivedPopupViewResult PopupViewResult;

        public GalleryRouterPresenterParameter(CardsReceivedPopupViewResult viewResult)
        {
            PopupViewResult = viewResult;
        }
    }
    
    public class GalleryRouterPresenter : PresenterBase
    {
        private readonly CardsReceivedPopupViewResult _popupViewResult;
        private readonly IGalleryHelper _galleryHelper;
        private readonly IViewContext _viewContext;

        public GalleryRouterPresenter(GalleryRouterPresenterParameter presenterParameter, IGalleryHelper galleryHelper, IViewContext viewContext)
        {
            _popupViewResult = presenterParameter.PopupViewResult;
            _galleryHelper = galleryHelper;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(() => OnPopupClosedHandler(_popupViewResult))
                .Then(Complete, DisposeToken)
                .Catch(OnErrorHandler, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        private async Task<Unit> OnPopupClosedHandler(CardsReceivedPopupViewResult closedEventArgs)
        {
            // HasFlag also matches when other flags are set alongside OpenGallery, so a combined
            // result still opens the gallery.
            if (closedEventArgs.HasFlag(CardsReceivedPopupViewResult.OpenGallery))
            {
                // Completion waits until the helper's gallery task has finished.
                await _galleryHelper.OpenGallery(_viewContext);
            }

            return Unit.Nothing;
        }

        protected override void OnDispose()
        {
            // NO-OP
        }

        private void OnErrorHandler(Exception ex)
        {
            AddChild<ErrorPresenter, Exception>(ex)
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
