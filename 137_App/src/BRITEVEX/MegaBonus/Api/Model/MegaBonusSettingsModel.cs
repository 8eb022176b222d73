// Written from the program's callers: the mega bonus wheel's settings (BRITEVEX.MegaBonus.Api.Model). 125/MegaBonus
// builds it from the time bonuses settings (wedge models) or from the legacy mega bonus answer (wedges, multiplier,
// total max value, inner circle ratio); the level-up popup (125/Machines) shows its MaxMegaBonusValue.
using System.Linq;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.TimeBonuses.API.Model;
using BRITEVEX.TimeBonuses.API.Model.MegaBonus.Settings;
using SF.Common.Model;

namespace BRITEVEX.MegaBonus.Api.Model
{
    public class MegaBonusSettingsModel : TimeBonusesSettingsModel
    {
        /// <summary>No settings (a failed or broken answer).</summary>
        public static readonly MegaBonusSettingsModel Empty = new MegaBonusSettingsModel(new MegaBonusWedge[0], 0, 0, 0);

        public MegaBonusSettingsModel(MegaBonusWedge[] wedges, double baseBonusMultiplier, double totalMaxMegaBonusValue, double prasBonusRatio)
        {
            Wedges = wedges;
            BaseBonusMultiplier = baseBonusMultiplier;
            TotalMaxMegaBonusValue = totalMaxMegaBonusValue;
            PrasBonusRatio = prasBonusRatio;
        }

        /// <summary>
        /// From the time bonuses' wedges: a wedge's amount is its coins, its status and friends multipliers those of its
        /// "TRS_BONUS" and "FRIENDS_BONUS" extra wins; the total max value is the most coins a wedge gives in all.
        /// </summary>
        public MegaBonusSettingsModel(BonusTypeId bonusType, MegaBonusWedgeModel[] wedges)
        {
            BonusType = bonusType;
            Wedges = wedges.Select(w => new MegaBonusWedge(w.Id, w.ColorId, Coins(w.SkuUnits),
                Coins(w.AdditionalWins.Where(a => a.Type == "TRS_BONUS").Select(a => a.SkuUnit).ToArray()),
                Multiplier(w, "TRS_BONUS"), Multiplier(w, "FRIENDS_BONUS"))).ToArray();
            TotalMaxMegaBonusValue = wedges.Length == 0 ? 0 : wedges.Max(w => Coins(w.TotalSkuUnits));
            BaseBonusMultiplier = 1;
        }

        public BonusTypeId BonusType { get; }
        public MegaBonusWedge[] Wedges { get; }
        public double BaseBonusMultiplier { get; }
        public double TotalMaxMegaBonusValue { get; }
        public double PrasBonusRatio { get; }

        /// <summary>The most the wheel gives: its total max value, or its largest wedge when the answer gives none.</summary>
        public double MaxMegaBonusValue => TotalMaxMegaBonusValue > 0 ? TotalMaxMegaBonusValue : Wedges.Select(w => w.Amount).DefaultIfEmpty(0).Max();

        private static double Coins(TimeBonuses.API.Model.GetInfo.TimeBonusesSkuUnitModel[] units) =>
            units.Where(u => u != null && u.SkuId == SkuId.Coins).Sum(u => u.Amount);

        private static double Multiplier(MegaBonusWedgeModel wedge, string type) =>
            wedge.AdditionalWins.Where(a => a.Type == type).Select(a => (double)a.Multiplier).FirstOrDefault();
    }
}
