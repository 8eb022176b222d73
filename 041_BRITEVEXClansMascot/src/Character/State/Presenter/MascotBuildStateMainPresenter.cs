/*
 * Maps the current mascot challenge data to a MascotStateModel and completes synchronously during
 * initialization. The checks run in a fixed order: no challenge gives Empty, a challenge not yet
 * started gives Spaceship, an unfinished one gives MascotActive, and anything else gives Hidden.
 * Each branch calls Complete and returns an already finished task.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.Data.Interactor;
using BRITEVEX.ClansMascot.Character.State.Model;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.State.Presenter
{
    internal class MascotBuildStateMainPresenter : PresenterBase<MascotStateModel>
    {
        private readonly IMascotChallengeInfoInteractor _challengeInfoInteractor;


        public MascotBuildStateMainPresenter(IMascotChallengeInfoInteractor challengeInfoInteractor)
        {
            _challengeInfoInteractor = challengeInfoInteractor;
        }


        protected override Task OnInitialize()
        {
            var challengeData = _challengeInfoInteractor.GetMascotChallengeData();
            if (challengeData.IsEmpty) {
                Log.Info("No active challenge for Mascot. Returning empty state.");
                Complete(MascotStateModel.Empty);
                return Task.CompletedTask;
            }

            // The order matters: IsNotFinishedYet is reached only by data that is not empty and
            // has started.
            if (challengeData.IsNotStartedYet) {
                Complete(new MascotStateModel(MascotState.Spaceship));
                return Task.CompletedTask;
            }

            if (challengeData.IsNotFinishedYet) {
                Complete(new MascotStateModel(MascotState.MascotActive));
                return Task.CompletedTask;
            }

            // Fallback for data that is neither empty, nor unstarted, nor unfinished.
            Complete(new MascotStateModel(MascotState.Hidden));
            return Task.CompletedTask;
        }


        protected override void OnDispose()
        {
        }

        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotBuildStateMainPresenter));

        #endregion
    }
}
