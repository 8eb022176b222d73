/*
 * Tracks the item tab tutorial of the clans mascot. The current step is read from the tutorial
 * storage. Finishing a step sends the item page tutorial name, stored for the context clan, to the
 * tutorial service.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.Tutorial.Api.Api;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Tutorial.Interactor {
    public class MascotItemTabTutorialInteractor : IMascotItemTabTutorialInteractor {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotItemTabTutorialInteractor));
        private readonly IClansMascotStorage _mascotStorage;
        private readonly IMascotTutorialStorage _tutorialStorage;
        private readonly ITutorialServiceProxy _tutorialService;
        private readonly IClansMascotCharacterContext _mascotContext;

        public MascotItemTabTutorialInteractor(IClansMascotStorage mascotStorage,
                                              IMascotTutorialStorage tutorialStorage,
                                              ITutorialServiceProxy tutorialService,
                                              IClansMascotCharacterContext mascotContext) {
            _mascotStorage = mascotStorage;
            _tutorialStorage = tutorialStorage;
            _tutorialService = tutorialService;
            _mascotContext = mascotContext;
        }
        public MascotItemTabTutorialStep GetCurrentStepPosition() {
            return _tutorialStorage.GetItemTabTutorialStepPosition();
        }
        /// <summary>
        /// The name is looked up per call from the current clan's mascot info model; the returned
        /// task completes only after the ProcessStep task does, so a caller that awaits it waits
        /// for the service call.
        /// </summary>
        public async Task PostStepCompleted() {
            var itemTabTutorialName = _mascotStorage.GetClansMascotInfoModel(_mascotContext.ClanId).ItemPageTutorialName;
            await _tutorialService.ProcessStep(itemTabTutorialName);
        }
    }
}
