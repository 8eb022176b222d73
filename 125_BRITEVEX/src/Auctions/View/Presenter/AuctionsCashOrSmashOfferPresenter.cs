/*
 * Fills the cash or smash offer view with the offer's base coin amount and then shows one
 * character chosen through the injected random provider. WithData is the entry point, and it sets
 * the coins before the character is chosen.
 */
using System;
using SF.Common.Utils;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for the cash or smash offer popup.
    /// </summary>
    public class AuctionsCashOrSmashOfferPresenter : PresenterBase<IAuctionsCashOrSmashOffer>
    {
        readonly IRandomProvider _randomProvider;

        public AuctionsCashOrSmashOfferPresenter(PresenterParameters parameters, IRandomProvider randomProvider)
            : base(parameters)
        {
            _randomProvider = randomProvider;
        }

        public void WithData(AuctionsOfferModel cashOrSmashOffer)
        {
            View.SetCoinsAmount(cashOrSmashOffer.BaseCoins);
            PrepareOfferCharacter();
        }

        void PrepareOfferCharacter()
        {
            Action[] actions = { View.ShowIvan, View.ShowVika, View.ShowZeev, View.ShowBigDaddy };
            // The bounds 0 and actions.Length - 1 go to the random provider, and the returned
            // value indexes the action list, so it must fall inside that list.
            int random = _randomProvider.GetInt(0, actions.Length - 1);
            actions[random]();
        }
    }
}
