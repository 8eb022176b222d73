/*
 * Carries the outcome of one played round: the round id, the updated booster items and the reward,
 * on top of the base click state. The controller builds it after each round and reads Reward to
 * show, publish and complete.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models
{
    public class BoosterBonusEpisodes2ClickModel : MiniGameClickModel
    {
        public readonly int RoundId;
        public readonly bool IsGameOver;
        public readonly List<Episodes2BoosterItemDto> BoosterItemInfos;
        public readonly Episodes2BoosterRewardDto Reward;

        public BoosterBonusEpisodes2ClickModel(MiniGameClickState state, int roundId, List<Episodes2BoosterItemDto> boosterItemInfos, Episodes2BoosterRewardDto reward) : base(state)
        {
            RoundId = roundId;
            BoosterItemInfos = boosterItemInfos;
            Reward = reward;
            // True only for BonusOver; every other state yields false.
            IsGameOver = state == MiniGameClickState.BonusOver;
        }
    }
}
