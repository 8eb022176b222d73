/*
 * Boolean checks: one for any hero game, and three overloads keyed by a game id, a game type
 * string, or both together.
 */
namespace BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Verification
{
    public interface IHeroGameFeatureVerificator
    {
        bool VerifyAnyHeroGameEnabled();
        bool VerifyFeatureHeroGameEnable(int heroGameId);
        bool VerifyFeatureHeroGameEnable(string heroGameType);
        bool VerifyFeatureHeroGameEnable(int heroGameId, string heroGameType);
    }
}
