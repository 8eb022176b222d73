/*
 * Request options with one flag, UseCache, which stays false unless the caller passes true.
 */
namespace BRITEVEX.HeroGameCore.Api.Parameters
{
    public class GetAvailableHeroGamesParameters
    {
        public GetAvailableHeroGamesParameters(bool useCache = false)
        {
            UseCache = useCache;
        }

        public bool UseCache { get; }
    }
}
