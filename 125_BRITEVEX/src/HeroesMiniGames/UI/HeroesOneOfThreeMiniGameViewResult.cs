/*
 * One-of-three view outcomes; NoAssets is zero, and Error comes before RewardCollected here.
 */
namespace BRITEVEX.HeroesMiniGames.UI {
    public enum HeroesOneOfThreeMiniGameViewResult {
        NoAssets,
        Error,
        RewardCollected
    }
}
