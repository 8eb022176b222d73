/*
 * Shows the multilanguage onboarding by building its presentation and returning the task that
 * Observe gives for it, so a caller can await the flow.
 */
using System.Threading.Tasks;
using BRITEVEX.MultiLanguage.Bootstrap;

namespace BRITEVEX.MultiLanguage.Command.Onboarding
{
    class ShowMultilanguageOnboardingCommand : IShowMultilanguageOnboardingCommand
    {
        private readonly IMultilanguageOnboardingBuilder _featureBuilder;

        public ShowMultilanguageOnboardingCommand(IMultilanguageOnboardingBuilder featureBuilder)
        {
            _featureBuilder = featureBuilder;
        }

        public Task Execute()
        {
            return _featureBuilder.Build().Observe();
        }
    }
}
