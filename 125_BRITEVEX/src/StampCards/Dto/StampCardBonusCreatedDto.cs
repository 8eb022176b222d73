/*
 * Body of a bonus-created message: the bonus id and type, plus stamp details in additionalData.
 */
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.StampCards.Dto
{
    public class StampCardBonusCreatedDto
    {
        public StampCardsBonusCreatedPayloadDto additionalData;
        public string bonusId;
        public string bonusType;
        public BonusTypeId bonusTypeId;
    }
}
