/*
 * Turns bonus API responses into Sydney start and click models. The constructor reads an optional
 * ticket flag from the JSON text of additionalInfo. BuildStartDto must run before BuildClickDto
 * because it records the starting coins. Each click model receives the coins recorded from the
 * previous response, then replaces them with its own, so the builder keeps per-game state across
 * calls.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SydneyBonus.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Builders
{
    public class SydneyBonusDataBuilder
        : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, SydneyBonusStartModel,
            SydneyBonusClickModel>
    {
        private readonly BonusGameData _bonusGameData;
        /// <summary>
        /// Coins from the latest response, handed to the next click model as its previous coins.
        /// </summary>
        private SydneyBonusCoin[] _previousCoins;
        private bool _isTicketGame;

        public SydneyBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
        {
            _bonusGameData = bonusGameData;
            // With null additionalInfo the flag stays false; otherwise the text must be JSON, and
            // a missing ticket property keeps the template's false.
            if (additionalInfo != null)
            {
                var info = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), new { ticket = false });
                _isTicketGame = info.ticket;
            }
        }
        public SydneyBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var bonusPreview = response.info.ToObject<SydneyBonusPreviewInfoDto>();
            // A positive roundId marks a game already in progress, so the model is Restored; zero
            // or negative means Started.
            var model = new SydneyBonusStartModel(response,
                bonusPreview.roundId > 0 ? MiniGameStartState.Restored : MiniGameStartState.Started, _bonusGameData);
            _previousCoins = model.Data.Coins;
            return model;
        }

        public SydneyBonusClickModel BuildClickDto(BonusGameApiPlayDto response, SydneyBonusStartModel startDto)
        {
            // The bet comes from the start model, not from the play response.
            var model = new SydneyBonusClickModel(response,
                response.gameOver ? MiniGameClickState.FinishedGame : MiniGameClickState.ProcessingGame,
                _bonusGameData, startDto.Bet, _previousCoins, _isTicketGame);
            _previousCoins = model.Data.Coins;
            return model;
        }
    }
}
