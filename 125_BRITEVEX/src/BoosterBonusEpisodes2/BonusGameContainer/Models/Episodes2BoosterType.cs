/*
 * Booster kinds with explicit values 0 to 4; None is 0 and so the default.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models
{
    public enum Episodes2BoosterType
    {
        None = 0,
        HighLifeMysteryBooster1 = 1,
        HighLifeMysteryBooster2 = 2,
        HighLifeMysteryBooster3 = 3,
        HighLifeMysteryBooster4 = 4,
    }
}
