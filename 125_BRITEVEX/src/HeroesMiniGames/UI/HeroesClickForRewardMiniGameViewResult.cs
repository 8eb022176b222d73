/*
 * Click-for-reward view outcomes; NoAssets is the default zero value.
 */
namespace BRITEVEX.HeroesMiniGames.UI {
    public enum HeroesClickForRewardMiniGameViewResult {
        NoAssets,
        RewardCollected,
        Error
    }
}
