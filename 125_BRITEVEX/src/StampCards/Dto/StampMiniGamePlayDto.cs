/*
 * Mini-game play data that extends the bonus game play DTO; winItemId defaults to -1.
 */
using BonusGame.Api.Model.Dto.V2;
using SF.Common.Dto;

namespace BRITEVEX.StampCards.Dto
{
    public class StampMiniGamePlayDto : BonusGameApiPlayV2Dto, IDto
    {
        public int winItemId = -1;
    }
}
