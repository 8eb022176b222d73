/*
 * Holds the feature id read from a combination's info; it defaults to -1.
 */
using SF.Common.Dto;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class CombinationInfoDto : IDto
    {
        public int FeatureId = -1;
    }
}
