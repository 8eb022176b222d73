/*
 * Carries the id of the hero to activate together with a string naming the source of the
 * activation.
 */
namespace BRITEVEX.HeroGameCore.Api.Parameters
{
    public class ActivateHeroParameters
    {
        public ActivateHeroParameters(int heroId, string activationSource)
        {
            HeroId = heroId;
            ActivationSource = activationSource;
        }

        public int HeroId { get; }
        public string ActivationSource { get; }
    }
}
