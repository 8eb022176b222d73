/*
 * Answers whether a tutorial is available by asking the tutorial proxy. When it is available and
 * the token is not cancelled, it advances that tutorial with ProcessStep before reporting true.
 */
using BRITEVEX.Tutorial.Api.Api;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.CasinoGuard.Tutorial
{
    public class CasinoGuardTutorialNotificationService : ICasinoGuardTutorialNotificationService
    {
        private readonly ITutorialServiceProxy _tutorialService;

        public CasinoGuardTutorialNotificationService(ITutorialServiceProxy tutorialService)
        {
            _tutorialService = tutorialService;
        }

        public event Action ShowTutorial = () => { };

        public string CurrentTutorialId => string.Empty;

        public Task<bool> HasTutorial(string tutorialId, CancellationToken token)
        {
            return GetTutorialAvailability(tutorialId, token);
        }

        private async Task<bool> GetTutorialAvailability(string tutorialId, CancellationToken token)
        {
            // The token is checked only after the availability query returns; neither the query
            // nor ProcessStep receives it.
            if (await _tutorialService.HasTutorial(tutorialId, true) && !token.IsCancellationRequested)
            {
                await _tutorialService.ProcessStep(tutorialId);
                return true;
            }

            return false;
        }
    }
}
