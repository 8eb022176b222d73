/*
 * Handles a save-language request from the event bus. It records the selection with the external
 * tracker, saves the language id through the language service, and returns the service's result
 * converted to an int.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Extensions;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Multilanguage.Contracts;
using BRITEVEX.MultiLanguage.Command;
using BRITEVEX.MultiLanguage.Model;
using BRITEVEX.MultiLanguage.Service;
using BRITEVEX.Shared.Utils.Extensions;
using SF.Core;

namespace BRITEVEX.MultiLanguage.Command.EventBus
{
    public class SaveUserLanguageEventBusCommand : IEventBusRequestCommand<LanguageData, SaveLanguageResultData>
    {
        private readonly ILanguageService _languageService;
        private readonly IExternalLanguageSelectionTracker _externalLanguageSelectionTracker;

        public SaveUserLanguageEventBusCommand(ILanguageService languageService, 
                                               IExternalLanguageSelectionTracker externalLanguageSelectionTracker)
        {
            _languageService = languageService;
            _externalLanguageSelectionTracker = externalLanguageSelectionTracker;
        }

        public async Task<SaveLanguageResultData> Execute(LanguageData arg, CancellationTokenSource cancellationTokenSource)
        {
            // Tracking runs before the save, so it is recorded even when the save fails or throws.
            _externalLanguageSelectionTracker.Track();

            // Only Identifier is set, so DisplayName is null in the Language given to the service.
            var result = await _languageService.SaveUserLanguage(new Language
                                                                 {
                                                                     Identifier = arg.LanguageId
                                                                 });

            // The enum result is cast to int for the contract type; the numbers come from
            // SaveLanguageResult's declaration.
            return new SaveLanguageResultData() { SaveLanguageResult = (int)result };
        }
    }
}
