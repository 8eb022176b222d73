// Written from the program's callers (HeadsOrTailsActionBuilder, HeadsOrTailsConfiguration): the heads-or-tails bonus's
// models. A coin is the service's item: its id, its feature (the row and face it scores on, see HeadsOrTailsConstants)
// and whether it is selected (landed on the side the player called, or won in an earlier round).
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.HeadsOrTailsBonus.BonusGameContainer.Models
{
    public class CoinDto
    {
        public readonly int Id;
        public readonly int FeatureId;
        public readonly bool Selected;

        public CoinDto(int id, int featureId, bool selected)
        {
            Id = id;
            FeatureId = featureId;
            Selected = selected;
        }
    }

    public class HeadsOrTailsStartModel : MiniGameStartModel
    {
        /// <summary>The prize the tally counts up from (the service's seed).</summary>
        public readonly double StartPrize;
        /// <summary>One multiplier a round, from round 0.</summary>
        public readonly List<double> Multipliers;
        public readonly List<CoinDto> Coins;
        /// <summary>The round to play next (0 on a new game).</summary>
        public readonly int RoundId;

        public HeadsOrTailsStartModel(MiniGameStartState state, double startPrize, List<double> multipliers, List<CoinDto> coins, int roundId) : base(state)
        {
            StartPrize = startPrize;
            Multipliers = multipliers;
            Coins = coins;
            RoundId = roundId;
        }
    }

    public class HeadsOrTailsClickModel : MiniGameClickModel
    {
        /// <summary>The coins flipped this round.</summary>
        public readonly List<CoinDto> Coins;
        public readonly int RoundId;
        public readonly double TotalWin;
        public readonly BonusGameWinDataDto WinData;

        public HeadsOrTailsClickModel(MiniGameClickState state, List<CoinDto> coins, int roundId, double totalWin, BonusGameWinDataDto winData) : base(state)
        {
            Coins = coins;
            RoundId = roundId;
            TotalWin = totalWin;
            WinData = winData;
        }
    }
}
