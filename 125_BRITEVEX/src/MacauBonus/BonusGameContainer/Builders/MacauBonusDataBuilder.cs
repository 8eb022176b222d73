/*
 * Converts bonus API preview and play responses into start and click models for the minigame. One
 * cards data builder serves both paths, so picked-card history builds up from the start response
 * through each click until no picks remain. The start path shuffles card values only for new
 * rounds, and the click path first copies the picked card's modification onto the sectors. Both
 * then fill the opened cards and opened sectors.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using MacauBonusClickModel = BRITEVEX.MacauBonus.BonusGameContainer.Models.MacauBonusClickModel;
using MacauBonusStartModel = BRITEVEX.MacauBonus.BonusGameContainer.Models.MacauBonusStartModel;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauBonusDataBuilder :
        IMinigameDataBuilder<global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto,
            global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto,
            MacauBonusStartModel,
            MacauBonusClickModel>
    {
        readonly global::BonusGame.Api.Model.Dto.BonusGameData _bonusGameData;
        readonly MacauBonusWheelDataBuilder _wheelDataBuilder;
        readonly MacauBonusCardsDataBuilder _cardsDataBuilder;
        readonly bool _isTicketGame;

        public MacauBonusDataBuilder(Random random, global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
        {
            _bonusGameData = bonusGameData;
            _wheelDataBuilder = new MacauBonusWheelDataBuilder();
            _cardsDataBuilder = new MacauBonusCardsDataBuilder(random);
            if (additionalInfo != null)
            {
                // additionalInfo is parsed as JSON through ToString and only its "ticket" flag is
                // read; a null additionalInfo leaves this as false.
                var ticketContainer = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), new {ticket=false});
                _isTicketGame = ticketContainer.ticket;
            }
        }

        public MacauBonusStartModel BuildStartDto(global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto response)
        {
            var info = response.info.ToObject<MacauBonusPreviewInfoDto>();
            // A positive roundId marks a round already in progress, so it resumes instead of
            // starting new.
            var data = new MacauBonusStartModel(response,
                info.roundId > 0 ? MiniGameStartState.Resume : MiniGameStartState.New, _bonusGameData);
            // Only new rounds shuffle, so a resumed round keeps the card values it was given.
            if (data.State == MiniGameStartState.New)
            {
                _cardsDataBuilder.ShuffleCards(data.Data.Cards);
            }
            data.Data.OpenedCards = _cardsDataBuilder.GetOpenedCards(data.Data.Cards, data.PicksLeft);
            data.Data.OpenedSectors = _wheelDataBuilder.GetOpenedSectors(data.Data.Sectors, true);
            return data;
        }

        public MacauBonusClickModel BuildClickDto(global::BonusGame.Api.Model.Dto.V1.BonusGameApiPlayDto response, MacauBonusStartModel startDto)
        {
            // A gameOver response becomes Win; any other response becomes LoseAndContinue.
            var data = new MacauBonusClickModel(response,
                response.gameOver ? MiniGameClickState.Win : MiniGameClickState.LoseAndContinue, _bonusGameData,
                startDto.Bet, _isTicketGame);
            // Runs before the opened sectors are built, so the sectors already hold the picked
            // card's modification when they are passed on.
            UpdateSectorsModification(data.Data.Cards, data.Data.Sectors);
            data.Data.OpenedCards = _cardsDataBuilder.GetOpenedCards(data.Data.Cards, data.PicksLeft);
            data.Data.OpenedSectors = _wheelDataBuilder.GetOpenedSectors(data.Data.Sectors, false);
            return data;
        }

        /// <summary>
        /// Every sector gets the selected card's modification; with no selected card the sectors
        /// stay unchanged.
        /// </summary>
        static void UpdateSectorsModification(MacauBonusCard[] cards, MacauBonusSector[] sectors)
        {
            var selectedCard = cards.FirstOrDefault(c => c.Selected);
            if (selectedCard != null)
            {
                sectors.Each(s => { s.Modification = selectedCard.CardValue.Modification; });
            }
        }
    }
}
