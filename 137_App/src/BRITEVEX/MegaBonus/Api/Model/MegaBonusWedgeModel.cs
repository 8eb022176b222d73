// Written from the program's callers: a mega bonus wheel wedge as the time bonuses settings give it
// (BRITEVEX.MegaBonus.Api.Model, built by 125/MegaBonus's MegaBonusModelBuilder): its id and colour, the extra wins
// (status "TRS_BONUS", friends "FRIENDS_BONUS") with their multipliers, what the wedge gives and what it gives in all.
using BRITEVEX.TimeBonuses.API.Model.GetInfo;

namespace BRITEVEX.MegaBonus.Api.Model
{
    public class MegaBonusWedgeModel
    {
        public MegaBonusWedgeModel(int id, int colorId, MegaBonusAdditionalWinModel[] additionalWins, TimeBonusesSkuUnitModel[] skuUnits, TimeBonusesSkuUnitModel[] totalSkuUnits)
        {
            Id = id;
            ColorId = colorId;
            AdditionalWins = additionalWins;
            SkuUnits = skuUnits;
            TotalSkuUnits = totalSkuUnits;
        }

        public int Id { get; }
        public int ColorId { get; }
        public MegaBonusAdditionalWinModel[] AdditionalWins { get; }
        public TimeBonusesSkuUnitModel[] SkuUnits { get; }
        public TimeBonusesSkuUnitModel[] TotalSkuUnits { get; }
    }

    public class MegaBonusAdditionalWinModel
    {
        public MegaBonusAdditionalWinModel(float multiplier, string type, TimeBonusesSkuUnitModel skuUnit)
        {
            Multiplier = multiplier;
            Type = type;
            SkuUnit = skuUnit;
        }

        public float Multiplier { get; }
        public string Type { get; }
        public TimeBonusesSkuUnitModel SkuUnit { get; }
    }
}
