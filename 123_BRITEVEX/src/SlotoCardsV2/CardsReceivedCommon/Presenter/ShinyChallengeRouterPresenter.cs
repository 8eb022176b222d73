/*
 * Runs the shiny challenge presenter with the event args in the injected view context, but only
 * when the ShinyChallenge feature is enabled. It completes after that presenter finishes, or
 * immediately when the feature is off. Errors add the error presenter, and completion follows once
 * it ends.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.ShinyChallenge.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter
{
    internal class ShinyChallengeRouterPresenter : PresenterBase
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IViewContext _viewContext;
        private readonly CardsReceivedEventArgs _eventArgs;

        public ShinyChallengeRouterPresenter(IFeatureProvider featureProvider, IViewContext viewContext, CardsReceivedEventArgs eventArgs)
        {
            _featureProvider = featureProvider;
            _viewContext = viewContext;
            _eventArgs = eventArgs;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(CheckChallenge)
                .Then(Complete, DisposeToken)
                .Catch(OnErrorHandler, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        private void OnErrorHandler(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        protected override void OnDispose()
        {
            // NO-OP
        }

        private async Task<Unit> CheckChallenge()
        {
            // The feature flag is read when the check runs, not in the constructor.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.ShinyChallenge))
            {
                var shinyChallengeParams = new ShinyChallengePresenter.Parameters(_eventArgs);
                // The view context is passed to the child as an argument together with the
                // parameters, and the child is awaited before completing.
                await AddChild<ShinyChallengePresenter, IViewContext, ShinyChallengePresenter.Parameters>(_viewContext, shinyChallengeParams)
                    .Observe();
            }
            return Unit.Nothing;
        }
    }
}
