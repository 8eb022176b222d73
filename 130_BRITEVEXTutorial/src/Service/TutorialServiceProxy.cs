/*
 * Front for callers that check and advance tutorials. HasTutorial refreshes the tutorial summary
 * as needed, then requires every common rule and every specific rule for the type to pass.
 * ProcessStep proceeds a step and re-retrieves the summary, so later checks see the new state, and
 * GetActiveStep forwards directly.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Api;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.RulesConfig;

namespace BRITEVEX.Tutorial.Service
{
    public class TutorialServiceProxy : ITutorialServiceProxy
    {
        private readonly ITutorialService _tutorialService;
        private readonly ITutorialRulesStorage _storage;
        private readonly ITutorialSettings _settings;

        /// <summary>
        /// Set after the first retrieval; read only when HasTutorial is called with cache true.
        /// </summary>
        private bool _retrieved;

        public TutorialServiceProxy(ITutorialService tutorialService, ITutorialRulesStorage storage, ITutorialSettings settings)
        {
            _tutorialService = tutorialService;
            _storage = storage;
            _settings = settings;
        }

        public async Task<bool> HasTutorial(string type, bool cache = false)
        {
            if (!_settings.IsEnabled)
            {
                return false;
            }
            // With cache false, the default, the summary is fetched again on every call; with
            // cache true, only the first call fetches it.
            if (!_retrieved || !cache)
            {
                await _tutorialService.RetrieveTutorials();
                _retrieved = true;
            }

            return _storage.GetCommonRules().All(r => r.IsAvailable(type)) &&
                   _storage.GetSpecificRules(type).All(r => r.IsAvailable());
        }

        public Task<TutorialStepModel> GetActiveStep(string type)
        {
            return _tutorialService.GetActiveStep(type);
        }

        public async Task<bool> ProcessStep(string type)
        {
            await _tutorialService.Proceed(type);
            await RefreshTutorials();
            return true;
        }

        private Task RefreshTutorials()
        {
            return _tutorialService.RetrieveTutorials();
        }
    }
}
