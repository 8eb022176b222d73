/*
 * An existing game's id and its premium flag, mapped one-to-one into preview models.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionTapGamePreviewDto : IDto
    {
        public string Id;
        public bool BuyPremium;
    }
}
