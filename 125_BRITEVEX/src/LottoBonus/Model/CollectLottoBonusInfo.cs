/*
 * A bonus info DTO that adds an evidence token string.
 */
using BRITEVEX.Bonuses.API.Models;
using SF.Common.Dto;

namespace BRITEVEX.LottoBonus.Model
{
    public class CollectLottoBonusInfo : BonusInfoBase, IDto
    {
        public string EvidenceToken;
    }
}
