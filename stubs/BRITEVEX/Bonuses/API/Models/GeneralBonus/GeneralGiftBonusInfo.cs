// Stand-in for the bonuses framework's general gift bonus info (BRITEVEX.Bonuses.API.Models.GeneralBonus): the dynamic
// assets a gift is shown with, and whether it gives back what the player lost (a recovery gift).
namespace BRITEVEX.Bonuses.API.Models.GeneralBonus
{
    public class GeneralGiftBonusInfo : BonusInfoBase
    {
        public string assetId;
        public bool recovery;
    }
}
