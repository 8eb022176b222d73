/*
 * Maps between hero ids and GameFeatureString values in both directions, and exposes an array of
 * features.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    public interface IHeroGameFeatureMap
    {
        GameFeatureString[] Features { get; }
        GameFeatureString GeFeatureForHero(int heroId);
        int GetHeroForFeature(GameFeatureString feature);
    }
}
