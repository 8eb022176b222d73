/*
 * Loads the skin's remote assets before anything else and only then adds a HeroWidgetPresenter
 * child. If loading returns false this presenter completes with no widget; if it throws, an error
 * presenter is shown and this one completes after it.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.PuzzleCardGame.HeroWidget.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Presenter
{
    public class HeroWidgetRootPresenter : PresenterBase
    {
        private readonly IHeroWidgetRootInteractor _interactor;

        public HeroWidgetRootPresenter(
            IHeroWidgetRootInteractor interactor
        )
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // DisposeToken is passed to the asset request and to both continuations.
            Observable.FromAsync(() => _interactor.LoadAssets(DisposeToken))
                .Then(OnAssetsLoaded, DisposeToken)
                .Catch(OnException, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private void OnAssetsLoaded(bool loaded)
        {
            if (loaded)
            {
                AddChild<HeroWidgetPresenter>();
            }
            else
            {
                Complete();
            }
        }

        private Task<Unit> OnException(Exception e)
        {
            return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }
    }
}
