/*
 * A booster bonus action builder that puts an "x" in front of the text the base class formats for
 * an item's extra field and for outer wheel values; everything else is inherited with the given
 * SectorTypeMode.
 */
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;

namespace BRITEVEX.BoosterBonus.BonusGameContainer.Builders
{
    public class FourthBoosterBonusActionBuilder : BoosterBonusActionBuilder
    {
        public FourthBoosterBonusActionBuilder(SectorTypeMode sectorTypeMode) : base(sectorTypeMode) { }

        protected override string GetFormattedTextForExtraField(BoosterItemDto item)
        {
             return "x" + base.GetFormattedTextForExtraField(item);
        }

        protected override string GetFormattedOuterWheelValue(double value)
        {
            return "x" + base.GetFormattedOuterWheelValue(value);
        }
    }
}
