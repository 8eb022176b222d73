/*
 * Presents the conversion info popup. It first asks the interactor for the how-to screen URL of
 * the context's album and hands it to the view. It then shows the view modally in a child view
 * context and completes once that modal step has finished. If any step throws, it shows an
 * ErrorPresenter child instead and completes after that presenter finishes. Every step is tied to
 * DisposeToken, and disposing the presenter disposes the child view context.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.Interactor;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.Presenter
{
    internal class ConversionInfoPresenter : PresenterBase
    {
        private readonly IConversionInfoInteractor _interactor;
        private readonly IConversionInfoView _view;
        private readonly IConversionDuplicatesContext _featureContext;
        private readonly IViewContext _viewContext;

        public ConversionInfoPresenter(
            IConversionInfoInteractor interactor,
            IConversionInfoView view,
            IConversionDuplicatesContext context)
        {
            _interactor = interactor;
            _view = view;
            _featureContext = context;
            _viewContext = context.ViewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            return Observable.FromAsync(ApplyScreenUrl)
                .Then(() => _viewContext.ShowModal(_view, DisposeToken), DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }

        private Task<Unit> ApplyScreenUrl()
        {
            // The URL is set on the view before ShowModal runs, so the image state is already
            // chosen when the popup appears.
            return _interactor.GetHowToScreenUrl(_featureContext.AlbumId).Then(_view.SetScreenUrl, DisposeToken);
        }

        private Task<Unit> OnException(Exception e)
        {
            return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }
    }
}
