/*
 * Maps each ace card among an event's affected cards to the spins its rarity grants. It first gets
 * the view data, possibly cached, for its rarity table. It then loads the affected cards and looks
 * up each ace card's rareness among the view data's rarity models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Common.Helper;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
    public class GetAceSpinsCommand : IGetAceSpinsCommand
    {
        private readonly IGetAceChallengeViewDataCommand _getAceChallengeViewDataCommand;
        private readonly IAffectedCardsLoader _affectedCardsLoader;
    
        public GetAceSpinsCommand(
            IGetAceChallengeViewDataCommand getAceChallengeViewDataCommand, 
            IAffectedCardsLoader affectedCardsLoader)
        {
            _getAceChallengeViewDataCommand = getAceChallengeViewDataCommand;
            _affectedCardsLoader = affectedCardsLoader;
        }

        public async Task<GetAceSpinsCommandResponse> Execute(
            CardsReceivedEventArgs eventArgs,
            bool useCache = false)
        {
            var viewData = await _getAceChallengeViewDataCommand.Execute(eventArgs, useCache, -1);
            
            // A missing challenge config is an error here rather than an empty result.
            if (viewData == null)
            {
                throw new NullReferenceException("viewData is null");
            }

            var cards = await _affectedCardsLoader.GetAffectedCards(eventArgs);
            var aceCards = cards.Where(s => s.IsAceCard);
            var cardSpinsResult = new Dictionary<int, int>();
            foreach (var card in aceCards)
            {
                // A rarity with no matching model gets 0 spins through FirstOrDefault; if several
                // models match, the first one wins.
                var spins = viewData.RarityModels
                    .Where(r => r.Rarity == card.Config.Rareness)
                    .Select(m => m.Spins)
                    .FirstOrDefault();
                // Dictionary.Add throws if the same card id appears twice among the affected
                // cards.
                cardSpinsResult.Add(card.Id, spins);
            }

            return new GetAceSpinsCommandResponse(cardSpinsResult);
        }
    }
}
