/*
 * Opens the language selector by building its presentation for the given trigger source and
 * returning the task that Observe gives for it.
 */
using System.Threading.Tasks;
using BRITEVEX.MultiLanguage.Bootstrap;

namespace BRITEVEX.MultiLanguage.Command
{
    class OpenLanguageSelectorCommand : IOpenLanguageSelectorCommand
    {
        private readonly ILanguageSelectorBuilder _featureBuilder;

        public OpenLanguageSelectorCommand(ILanguageSelectorBuilder featureBuilder)
        {
            _featureBuilder = featureBuilder;
        }

        public Task Execute(string triggerSource)
        {
            return _featureBuilder.Build(triggerSource).Observe();
        }
    }
}
