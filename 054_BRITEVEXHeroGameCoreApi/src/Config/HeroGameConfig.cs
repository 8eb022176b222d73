/*
 * Bundles a hero id, a GameFeatureString and a game type string into an object whose values are
 * fixed once in the constructor.
 */
namespace BRITEVEX.HeroGameCore.Api.Config
{
    using Segmentation.API;

    public class HeroGameConfig
    {
        public HeroGameConfig(int heroId, GameFeatureString featureString, string gameType)
        {
            HeroId = heroId;
            FeatureString = featureString;
            GameType = gameType;
        }

        public int HeroId { get; }
        public GameFeatureString FeatureString { get; }
        public string GameType { get; }
    }
}
