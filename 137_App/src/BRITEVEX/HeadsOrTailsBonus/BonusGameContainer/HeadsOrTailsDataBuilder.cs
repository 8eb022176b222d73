// Written from the program's callers (HeadsOrTailsConfiguration, HeadsOrTailsActionBuilder): turns the bonus game
// service's preview and play answers into the heads-or-tails models. The preview's info carries the start prize
// ("seed"), the rounds' multipliers and the round to play ("roundId"); its items are the coins. A play answer carries the
// round played, the coins flipped in it and, in its info, the total win. The field names are ours, in the style of the
// sibling bonus games' answers.
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.HeadsOrTailsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.HeadsOrTailsBonus.BonusGameContainer
{
    public class HeadsOrTailsDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, HeadsOrTailsStartModel, HeadsOrTailsClickModel>
    {
        private readonly global::BonusGame.Api.Model.Dto.BonusGameData _bonusGameData;

        public HeadsOrTailsDataBuilder(global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        public HeadsOrTailsStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { seed = 0.0, roundId = 0, multipliers = new double[0] });
            // A game with rounds played is restored.
            var state = info.roundId == 0 ? MiniGameStartState.Start : MiniGameStartState.Restore;
            return new HeadsOrTailsStartModel(state, info.seed, info.multipliers.ToList(), GetCoins(response.items), info.roundId);
        }

        public HeadsOrTailsClickModel BuildClickDto(BonusGameApiPlayDto response, HeadsOrTailsStartModel startDto)
        {
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { totalWin = 0.0 });
            var state = response.gameOver ? MiniGameClickState.FinishMiniGame : MiniGameClickState.MiddleMiniGame;
            return new HeadsOrTailsClickModel(state, GetCoins(response.selectedItems), response.roundId, info.totalWin,
                new BonusGameWinDataDto(_bonusGameData, info.totalWin));
        }

        private static List<CoinDto> GetCoins(ItemDto[] items)
        {
            return (items ?? new ItemDto[0]).Select(item =>
            {
                var coin = JsonConvert.DeserializeAnonymousType(item.info.ToString(), new { feature = -1, selected = false });
                return new CoinDto(item.itemId, coin.feature, coin.selected);
            }).ToList();
        }
    }
}
