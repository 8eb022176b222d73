/*
 * Root of the card-info tree. On initialize it starts loading the card state without waiting for
 * it, then either adds a CardInfoPresenter child for the loaded card or completes. A failure in
 * the load or in showing the card adds an ErrorPresenter child instead. In every path the root
 * completes once the child it added completes, and all continuations are given the dispose token.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter;
using BRITEVEX.SlotoCardsV2.API.Card.Info;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using SFTaskExtensions = SF.Common.TaskExtensions;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Root {
    class CardInfoRootPresenter : PresentationRoot {
        private readonly ICardStateInteractor _cardStateInteractor;
        private readonly IShowCardInfoContext _cardInfoContext;

        public CardInfoRootPresenter(ICardStateInteractor cardStateInteractor, IShowCardInfoContext cardInfoContext) {
            _cardStateInteractor = cardStateInteractor;
            _cardInfoContext = cardInfoContext;
        }


        protected override Task OnInitialize() {
            SFTaskExtensions
                .Then(
                    Observable.FromAsync(() => _cardStateInteractor.GetCardState(_cardInfoContext.AlbumId, _cardInfoContext.CardId)),
                    ShowCardInfo,
                    DisposeToken)
                .Catch(OnException, DisposeToken);

            // Returns at once, so initialization does not wait for the card state load, which goes
            // on in the continuation above.
            return TaskUtils.CompletedTask;
        }


        protected override void OnDispose() { }

        private Task<Unit> ShowCardInfo(SlotoCardsV2.Album.Common.Model.CardState cardState) {
            // A null card state skips the info screen and completes the root right away.
            if(cardState != null) {
                // The root completes when the info child completes.
                AddChild<CardInfoPresenter, SlotoCardsV2.Album.Common.Model.CardState>(cardState)
                    .Observe().Then(Complete, DisposeToken);
            }
            else {
                Complete();
            }

            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> OnException(Exception exception) {
            return AddChild<ErrorPresenter>()
                .Observe().Then(Complete, DisposeToken);
        }
    }
}
