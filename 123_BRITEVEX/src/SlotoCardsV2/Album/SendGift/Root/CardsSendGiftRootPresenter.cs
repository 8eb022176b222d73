/*
 * Runs the send-gift flow as a chain of child presenters: asset loading, then the duplicate-card
 * popup, then the gift sender, and finally completes with the selected cards. Each step starts
 * only after the previous one finishes, and all steps are tied to DisposeToken.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using JetBrains.Annotations;
using Monosyne.Ext;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Gift.Presenter;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Root
{
    [UsedImplicitly]
    internal class CardsSendGiftRootPresenter : PresentationRootWithResult<int[]>
    {
        private readonly IViewContext _viewContext;

        public CardsSendGiftRootPresenter(IViewContext context)
        {
            _viewContext = context;
        }

        protected override Task OnInitialize()
        {
            // The chain is not awaited, so initialization returns at once while the flow
            // continues.
            LoadAssets()
                .Then(ShowDuplicatesPopup, DisposeToken)
                .Then(SendCards, DisposeToken)
                .Then(Complete, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose() { }

        private Task<bool> LoadAssets()
        {
            return AddChild<CardsSendGiftLoadingPresenter>().ObserveWithResult();
        }

        private async Task<int[]> ShowDuplicatesPopup(bool assetsLoaded)
        {
            if (!assetsLoaded)
            {
                // If loading fails, the flow ends with an empty result and no popup is shown.
                return Array.Empty<int>();
            }

            // The child view context is disposed as soon as the popup returns its result.
            using (var childViewContext = _viewContext.CreateChild(DisposeToken))
            {
                return await AddChild<CardsSendGiftDuplicatesPresenter>(c =>
                {
                    c.RegisterInstance(childViewContext).As<IViewContext>();
                }).ObserveWithResult();
            }
        }

        private async Task<int[]> SendCards(int[] selectedCards)
        {
            // A null or empty selection skips the gift step and passes to Complete unchanged.
            if (selectedCards.IsNullOrEmpty())
            {
                return selectedCards;
            }

            await AddChild<CardsGiftPresenter, CardsGiftPresenter.Parameters>(new CardsGiftPresenter.Parameters(selectedCards)).Observe();

            return selectedCards;
        }
    }
}
