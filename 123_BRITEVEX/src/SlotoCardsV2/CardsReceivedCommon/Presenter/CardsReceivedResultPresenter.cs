/*
 * After a cards-received popup closes, runs a chain of child routers one after another: shiny
 * challenge, analytics, gallery, the ace challenge when requested, and completion. The popup close
 * result feeds the analytics, gallery and ace steps, and the event args feed the shiny challenge,
 * ace and completion steps. Each step is awaited, and a Completed check between steps stops the
 * chain once the presenter is done. Any exception adds the error presenter, and this presenter
 * completes after that one finishes.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.BIEvents.Api;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Completion.Router;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.Contracts;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Extensions.ResultFlow;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter
{
    public class CardsReceivedResultPresenter : PresenterBase
    {
        private readonly Parameters _parameters;

        public CardsReceivedResultPresenter(Parameters parameters)
        {
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            // Then comes before Catch, so an exception skips this Complete and the error handler
            // completes the presenter instead.
            Observable.FromAsync(() => HandleResult(_parameters))
                .Then(Complete, DisposeToken)
                .Catch(OnErrorHandler, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        private async Task<Unit> HandleResult(Parameters param)
        {
            var popupClosedResult = param.CloseResult;
            var eventArgs = param.EventArgs;

            await AddChild<ShinyChallengeRouterPresenter, CardsReceivedEventArgs>(eventArgs)
                .Observe();

            if (Completed)
            {
                return Unit.Nothing;
            }
            
            var analyticsRouterModel = new AnalyticsRouterPresenterParameter(popupClosedResult);
            await AddChild<AnalyticsRouterPresenter, AnalyticsRouterPresenterParameter>(analyticsRouterModel)
                .Observe();

            if (Completed)
            {
                return Unit.Nothing;
            }

            var galleryRouterModel = new GalleryRouterPresenterParameter(popupClosedResult);
            await AddChild<GalleryRouterPresenter, GalleryRouterPresenterParameter>(galleryRouterModel)
                .Observe();

            if (Completed)
            {
                return Unit.Nothing;
            }

            // Ace Challenge-specific
            if (_parameters.HasAceChallengeFlow)
            {
                // The ace game opens whenever the close result includes the OpenAceGame flag, alone
                // or among others.
                var shouldOpenGame = popupClosedResult.HasFlag(CardsReceivedPopupViewResult.OpenAceGame);
                // When shouldOpenGame is false the ace router still runs, only with the flag off.
                var payload = new AceChallenge.Presenter.AceRouterPresenter.Parameters(eventArgs,
                    shouldOpenGame);
                await AddChild<AceChallenge.Presenter.AceRouterPresenter,
                        AceChallenge.Presenter.AceRouterPresenter.Parameters>(payload)
                    .Observe();

                if (Completed)
                {
                    return Unit.Nothing;
                }
            }

            // Completion runs last whenever no earlier step has completed the presenter.
            var completionParameters = new CardsReceivedCompletionRouter.Parameters(eventArgs);
            await AddChild<CardsReceivedCompletionRouter, CardsReceivedCompletionRouter.Parameters>(
                    completionParameters)
                .Observe();

            return Unit.Nothing;
        }

        private void OnErrorHandler(Exception ex)
        {
            AddChild<ErrorPresenter, Exception>(ex)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        protected override void OnDispose()
        {
            // NO-OP
        }
        
        /// <summary>
        /// HasAceChallengeFlow defaults to false, which skips the ace step entirely.
        /// </summary>
        public class Parameters
        {
            public CardsReceivedPopupViewResult CloseResult { get; set; }
            public CardsReceivedEventArgs EventArgs { get; set; }
            public bool HasAceChallengeFlow { get; set; }
        }
    }
}
