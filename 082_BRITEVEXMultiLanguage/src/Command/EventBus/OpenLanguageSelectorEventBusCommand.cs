/*
 * Opens the language selector from the event bus for a given trigger source, but only when the
 * feature provider reports the LanguageSelector feature as enabled.
 */
using System.Threading.Tasks;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Contracts.Bag;
using EventBus.Extensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Exceptions;
using SF.Core;

namespace BRITEVEX.MultiLanguage.Command.EventBus
{
    class OpenLanguageSelectorEventBusCommand : EventBusCommand<string>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IOpenLanguageSelectorCommand _openLanguageSelectorCommand;

        public OpenLanguageSelectorEventBusCommand(ResponseWithTopic responseWithTopic,
                                                   IEventBusService busService,
                                                   IFeatureProvider featureProvider,
                                                   IOpenLanguageSelectorCommand openLanguageSelectorCommand)
            : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _openLanguageSelectorCommand = openLanguageSelectorCommand;
        }

        protected override Task ProcessCommand(string triggerSource)
        {
            // When the feature is disabled the command completes at once without opening anything.
            // A caller therefore cannot tell a disabled feature from a selector that was shown and
            // closed by looking at the task alone.
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.LanguageSelector) 
                ? _openLanguageSelectorCommand.Execute(triggerSource) 
                : TaskUtils.CompletedTask;
        }
    }
}
