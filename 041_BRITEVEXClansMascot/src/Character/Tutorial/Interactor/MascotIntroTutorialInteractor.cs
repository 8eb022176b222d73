/*
 * Reports progress of the mascot intro tutorial. The current step is read from the tutorial
 * storage. A finished step is sent to the tutorial service under the intro tutorial name stored
 * for the clan given by the mascot context. IsIntroPartPassed compares the stored step with the
 * last entry of IntroTutorialSteps to decide whether the intro still has to run.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.Tutorial.Api.Api;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Tutorial.Interactor {
    public class MascotIntroTutorialInteractor : IMascotIntroTutorialInteractor {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotIntroTutorialInteractor));
        private readonly IMascotTutorialStorage _tutorialStorage;
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly ITutorialServiceProxy _tutorialService;
        private readonly IClansMascotStorage _mascotStorage;
        /// <summary>
        /// Only Last() of this array is used, and it gives IntroThree.
        /// </summary>
        private static readonly MascotIntroTutorialStep[] IntroTutorialSteps = {
            MascotIntroTutorialStep.IntroOne, MascotIntroTutorialStep.IntroTwo, MascotIntroTutorialStep.IntroThree
        };

        public MascotIntroTutorialInteractor(IMascotTutorialStorage tutorialStorage,
                                             IClansMascotCharacterContext mascotContext,
                                             ITutorialServiceProxy tutorialService,
                                             IClansMascotStorage mascotStorage) {
            _tutorialStorage = tutorialStorage;
            _mascotContext = mascotContext;
            _tutorialService = tutorialService;
            _mascotStorage = mascotStorage;
        }
        public MascotIntroTutorialStep GetCurrentStepPosition() {
            return _tutorialStorage.GetIntroTutorialStepPosition();
        }
        public Task PostStepCompleted() {
            // The tutorial name comes from the mascot info model of the current clan, so it is
            // looked up again on every call and can differ per clan.
            var introTutorialName = _mascotStorage.GetClansMascotInfoModel(_mascotContext.ClanId).IntroTutorialName;
            return _tutorialService.ProcessStep(introTutorialName);
        }
        /// <summary>
        /// The intro counts as passed when no step is stored (Unknown) or the stored step is beyond
        /// IntroThree, which depends on the enum values being ordered.
        /// </summary>
        public bool IsIntroPartPassed => GetCurrentStepPosition() == MascotIntroTutorialStep.Unknown ||
                                        GetCurrentStepPosition() > IntroTutorialSteps.Last();
    }
}
