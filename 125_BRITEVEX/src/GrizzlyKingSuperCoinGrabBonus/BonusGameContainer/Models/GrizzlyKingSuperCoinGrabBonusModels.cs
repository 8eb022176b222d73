/*
 * Immutable models passed between the data builder, the action builder and the input processor.
 * The start model holds the values read from the preview reward. The click model carries the
 * re-spins reward DTO that the click response dispatches with the ReSpinsGiven event.
 */
using Monosyne.Scene.V3.Widgets;
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models {
    /// <summary>
    /// All fields are readonly and set only here. The data builder fills ReSpinsCount from the
    /// reward's lineIndex and the action builder shows RepeatWinAmount.
    /// </summary>
    public class GrizzlyKingSuperCoinGrabBonusStartModel : MiniGameStartModel {
        public readonly int ReSpinsCount;
        public readonly double TotalBet;
        public readonly double RepeatWinAmount;

        public GrizzlyKingSuperCoinGrabBonusStartModel(MiniGameStartState state, int reSpinsCount, double totalBet, double repeatWinAmount)
            : base(state) {
            ReSpinsCount = reSpinsCount;
            TotalBet = totalBet;
            RepeatWinAmount = repeatWinAmount;
        }
    }

    /// <summary>
    /// The data builder creates this model in the End state.
    /// </summary>
    public class GrizzlyKingSuperCoinGrabBonusClickModel : MiniGameClickModel {
        public readonly BonusRespinsRewardDataDto ReSpinsRewardDataDto;

        public GrizzlyKingSuperCoinGrabBonusClickModel(MiniGameClickState state, BonusRespinsRewardDataDto reSpinsRewardDataDto) : base(state) {
            ReSpinsRewardDataDto = reSpinsRewardDataDto;
        }
    }
}
