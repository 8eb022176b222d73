/*
 * Presents the shiny challenge after cards are received, when the affected albums support it and
 * new shiny cards arrived. OnInitialize either completes at once for unsupported albums or starts
 * a chain that initializes the interactor, shows the challenge and completes the presenter,
 * returning without waiting for that chain. Any failure in the chain hides the overlay and
 * completes, so the presenter ends on both paths. Showing means checking whether the regular album
 * is archived while an overlay is up, then running the ShinyChallenge command with a context built
 * from the interactor's results.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.ShinyChallenge.Interactor;
using BRITEVEX.Viper;
using Monosyne;
using Core.Utils;
using Debug = System.Diagnostics.Debug;

namespace BRITEVEX.SlotoCardsV2.ShinyChallenge.Presenter
{
    internal class ShinyChallengePresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IShinyChallengeInteractor _interactor;
        private readonly Parameters _parameters;
        private readonly IOverlay _overlay;

        public ShinyChallengePresenter(
            IViewContext viewContext,
            GenericCommandProxy commandProxy,
            IShinyChallengeInteractor interactor,
            IOverlay overlay,
            Parameters parameters)
        {
            _viewContext = viewContext;
            _commandProxy = commandProxy;
            _interactor = interactor;
            _parameters = parameters;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            CardsReceivedEventArgs cardsReceivedEventArgs = _parameters.CardsReceivedEventArgs;

            if (!_interactor.IsShinyCollectionSupported(cardsReceivedEventArgs))
            {
                Debug.WriteLine("Shiny Cards feature is currently disabled for other albums.");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }
            // The chain runs without being awaited here, and every step is given DisposeToken.
            Observable.FromAsync(() => _interactor.Initialize(cardsReceivedEventArgs, DisposeToken))
                .Then(x => ShowShinyChallenge(), DisposeToken)
                .Then(Complete, this.DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> ShowShinyChallenge()
        {
            int newShinyCardsAmount = _interactor.GetNewShinyCardsAmount();
            // With no new shiny cards there is nothing to show; returning normally still lets the
            // chain call Complete.
            if (newShinyCardsAmount == 0)
            {
                return Unit.Nothing;
            }

            int regularAlbumId = _interactor.GetRegularAlbumId();
            int shinyAlbumdId = _interactor.GetShinyAlbumId();

            // The overlay covers the archive lookup; if that lookup throws, OnError hides it
            // instead.
            _overlay.ShowOverlay();
            bool isAlbumArchived = await _interactor.IsAlbumArchived(regularAlbumId, DisposeToken);
            
            _overlay.HideOverlay();
            // The presenter may have been disposed during the await, and no command is started
            // then.
            if (DisposeToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            ShinyChallengeContext context = new ShinyChallengeContext(
                _viewContext, 
                regularAlbumId, 
                shinyAlbumdId, 
                newShinyCardsAmount, 
                ShinyChallengeNavigationState.ShinyAlbum,
                isAlbumArchived);

            // Awaiting here keeps Complete from running until the command's task finishes.
            await _commandProxy.Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge", context);

            return Unit.Nothing;
        }

        private void OnError(Exception ex)
        {
            // Hides the overlay in case the failure happened while it was shown.
            _overlay.HideOverlay();
            Complete();
        }

        /// <summary>
        /// Input handed to the presenter: the event args for the received cards.
        /// </summary>
        public class Parameters
        {
            public Parameters(
                CardsReceivedEventArgs cardsReceivedEventArgs)
            {
                CardsReceivedEventArgs = cardsReceivedEventArgs;
            }

            public CardsReceivedEventArgs CardsReceivedEventArgs { get; }
        }
    }
}
