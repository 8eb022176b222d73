// Stand-in written from the program's callers: BRITEVEX.Bonuses.API.Models.SocialBonus.RewardedSocialBonusInfo is used here but not held by this program.

namespace BRITEVEX.Bonuses.API.Models.SocialBonus
{
    public partial class RewardedSocialBonusInfo
    {
        public virtual string socialBonusGuid { get; set; }
        public virtual float socialBonusMultiplier { get; set; }
        public virtual float socialCoinsAmount { get; set; }
    }
}
