/*
 * Wraps an array of HeroGameConfig entries to be registered together; the array reference is kept
 * as passed, without copying.
 */
namespace BRITEVEX.HeroGameCore.Api.Parameters
{
    using Config;

    public class RegisterHeroGameParameters
    {
        public RegisterHeroGameParameters(HeroGameConfig[] heroGameConfigs)
        {
            HeroGameConfigs = heroGameConfigs;
        }

        public HeroGameConfig[] HeroGameConfigs { get; }
    }
}
