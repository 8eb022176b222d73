// Written from the program's callers: the time bonuses service's answers (BRITEVEX.TimeBonuses.API.Model): a bonus
// kind's settings and a played bonus's result, which the features read as their own kinds (MegaBonusSettingsModel,
// StarDiceBonusRollModel, ...).
namespace BRITEVEX.TimeBonuses.API.Model
{
    public abstract class TimeBonusesSettingsModel
    {
    }

    public abstract class TimeBonusesProcessModel
    {
    }

    /// <summary>What a pending mega bonus carries (its user bonus's info): the settings it was spun on, the wedge won.</summary>
    public class MegaBonusAdditionalInfo
    {
        public long configurationId;
        public int winId;
        public BRITEVEX.MegaBonus.Api.Dto.MegaBonusWedgeDto win_wedge;
    }
}

namespace BRITEVEX.Bonuses.API.Models.LottoBonus
{
    /// <summary>What a pending lotto bonus carries (its user bonus's info): the balls drawn.</summary>
    public class LottoBonusAdditionalInfo
    {
        public System.Collections.Generic.List<int> winIds;
    }
}
