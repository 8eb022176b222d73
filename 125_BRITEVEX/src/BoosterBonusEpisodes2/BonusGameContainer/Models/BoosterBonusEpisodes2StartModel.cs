/*
 * Snapshot of a game preview: the round id and the booster items. The controller rebuilds it after
 * each parcel round and takes the reward data of items 17 and 18 from it.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models
{
    public class BoosterBonusEpisodes2StartModel : MiniGameStartModel
    {
        public readonly int RoundId;
        public readonly List<Episodes2BoosterItemDto> BoosterItemInfos;

        public BoosterBonusEpisodes2StartModel(MiniGameStartState state, int roundId, List<Episodes2BoosterItemDto> boosterItemInfos) : base(state)
        {
            RoundId = roundId;
            BoosterItemInfos = boosterItemInfos;
        }
    }
}
