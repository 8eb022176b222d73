/*
 * Builds start and click models for the quiz bonus from server preview and play responses.
 * BuildStartDto must run first: it stores the current question's items, which the next click
 * treats as the answered items. Each continue click replaces them with the next question. A
 * game-over click detects a walk-away, a jackpot and a final win, then marks the lost and winning
 * answers.
 */
using System;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Linq.Extras;
using Newtonsoft.Json;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer
{
    public class WhoWantsToBeMillionaireDataBuilder :
        IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, WhoWantsToBeMillionaireStartModel,
            WhoWantsToBeMillionaireClickModel>
    {
        private readonly BonusGameData _bonusGameData;
        private ItemDto[] _items;

        public WhoWantsToBeMillionaireDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        public WhoWantsToBeMillionaireStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            _items = response.items;
            var dataModel = new WhoWantsToBeMillionaireDataModel(null, response.items, response.info, response.combinations, _bonusGameData);
            // A positive round id means a session already in progress, so the game resumes instead
            // of opening fresh.
            return new WhoWantsToBeMillionaireStartModel(dataModel.GameRoundId > 0
                ? BRITEVEX.MinigameCore.Dto.MiniGameStartState.Continue
                : BRITEVEX.MinigameCore.Dto.MiniGameStartState.Open, dataModel);
        }

        public WhoWantsToBeMillionaireClickModel BuildClickDto(BonusGameApiPlayDto response, WhoWantsToBeMillionaireStartModel startDto)
        {
            return response.gameOver ? CreateGameOverModel(response) : CreateGameContinueModel(response);
        }

        private WhoWantsToBeMillionaireClickModel CreateGameContinueModel(BonusGameApiPlayDto response)
        {
            // _items still holds the question just answered and must be read before the
            // reassignment below; the round id is advanced by one.
            var dataModel = new WhoWantsToBeMillionaireDataModel(_items, response.selectedItems, response.info, response.combinations, _bonusGameData, response.roundId + 1);
            // The selected flag comes from the newly parsed items; First throws if none is
            // selected or no answered item matches.
            var selectedItemId = dataModel.Items.First(item => item.Selected).Id;
            dataModel.AnsweredItems.First(item => item.Id == selectedItemId).State = WhoWantsToBeMillionaireAnswerItemState.Win;
            _items = response.selectedItems;
            return new WhoWantsToBeMillionaireClickModel(BRITEVEX.MinigameCore.Dto.MiniGameClickState.Continue,
                dataModel,
                isWalkAway: false,
                isWin: true,
                isWonJackpot: false);
        }

        private WhoWantsToBeMillionaireClickModel CreateGameOverModel(BonusGameApiPlayDto response)
        {
            var selectedItem = response.selectedItems.Select(item => new WhoWantsToBeMillionaireItemModel(item)).First(item => item.Selected);
            var selectedItemId = selectedItem.Id;
            var isWalkAway = selectedItemId == 4;
            var dataModel = new WhoWantsToBeMillionaireDataModel(_items, null, response.info, response.combinations, _bonusGameData, response.roundId + 1);
            // Only the first complete combination counts; with none complete the result is null,
            // which differs from GOODS.
            var isJackpotWin = dataModel.Combinations.FirstOrDefault(c => c.Complete)?.Type == "GOODS";
            if (isWalkAway)
            {
                return new WhoWantsToBeMillionaireClickModel(BRITEVEX.MinigameCore.Dto.MiniGameClickState.End, dataModel, isWalkAway: true, isWin: false,
                    isWonJackpot: isJackpotWin);
            }

            var exceptItem = dataModel.AnsweredItems.First(item => item.Id == selectedItemId);
            // A win needs round 6 and a first matched combination with id 7; at round 5 with
            // matched id 6 the first test holds but isWin stays false.
            var isWin = response.roundId == dataModel.Combinations.First(c => c.Matched).Id - 1 &&
                        response.roundId == 6;
            var wonItemId = isWin ? selectedItemId : GetWinAnswerId(selectedItem, dataModel);

            // Lose is set before Win, so when isWin makes both ids equal the selected item ends as
            // Win.
            exceptItem.State = WhoWantsToBeMillionaireAnswerItemState.Lose;
            dataModel.AnsweredItems.First(item => item.Id == wonItemId).State = WhoWantsToBeMillionaireAnswerItemState.Win;
            return new WhoWantsToBeMillionaireClickModel(BRITEVEX.MinigameCore.Dto.MiniGameClickState.End, dataModel, isWalkAway: false,
                               isWin: isWin,
                               isWonJackpot: isJackpotWin);
        }

        /// <summary>
        /// Picks the visible answer other than the player's with the highest probability, using
        /// values re-parsed from the DTOs, not the randomized ones.
        /// </summary>
        private static int GetWinAnswerId(WhoWantsToBeMillionaireItemModel except, WhoWantsToBeMillionaireDataModel dataModel)
        {
            return dataModel.AnsweredItems.Where(item => item.State != WhoWantsToBeMillionaireAnswerItemState.Hidden && item.Id != except.Id).MaxBy(i => i.Probability).Id;
        }
    }
}
