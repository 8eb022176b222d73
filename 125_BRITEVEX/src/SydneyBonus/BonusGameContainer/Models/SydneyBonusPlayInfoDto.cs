/*
 * Play info payload; picksLeft becomes LivesLeft and gameRound selects the stair.
 */
using SF.Common.Dto;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
    public class SydneyBonusPlayInfoDto : IDto
    {
        public int picksLeft;
        public int gameRound;
    }
}
