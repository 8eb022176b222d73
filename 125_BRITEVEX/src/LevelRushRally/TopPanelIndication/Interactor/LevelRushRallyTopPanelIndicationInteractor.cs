/*
 * Serves the top panel indication presenter. It opens the active challenge screen on request,
 * returns the stored current challenge, and re-raises the user info provider's progress changes as
 * ProgressChanged carrying the stored challenge. The provider subscription is made in the
 * constructor and removed in Dispose.
 */
using System;
using System.Threading.Tasks;
using Facebook.Common;
using BRITEVEX.Contracts.UserInfo;
using SF.Common.View.Communication;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Storage;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Interactor
{
    #region ILevelRushRallyTopPanelIndicationInteractor
    public class LevelRushRallyTopPanelIndicationInteractor : ILevelRushRallyTopPanelIndicationInteractor, IDisposable
    {
        #region Private members
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly IObservableViewContext _viewContext;
        private readonly ILevelRushRallyArenaBuilder _arenaBuilder;
        private readonly ILevelRushRallyChallengeStorage _challengeStorage;
        #endregion

        public LevelRushRallyTopPanelIndicationInteractor(IUserInfoProvider userInfoProvider,
            IObservableViewContext viewContext,
            ILevelRushRallyArenaBuilder arenaBuilder,
            ILevelRushRallyChallengeStorage challengeStorage)
        {
            _userInfoProvider = userInfoProvider;
            _viewContext = viewContext;
            _arenaBuilder = arenaBuilder;
            _challengeStorage = challengeStorage;

            Subscribe();
        }

        #region API
        /// <summary>
        /// Builds the arena feature with the current view context and the default target screen and
        /// awaits the build before returning Unit.Nothing, so a failed build reaches the caller as
        /// a faulted task.
        /// </summary>
        public async Task<Unit> OpenActiveChallenge()
        {
            var context = new LevelRushRallyArenaContext(_viewContext.ViewContext, LevelRushRallyArenaTargetScreen.Default);
            await _arenaBuilder.BuildFeature(context, true).Observe();

            return Unit.Nothing;
        }

        /// <summary>
        /// Wraps the stored value in an already completed task; no fetch takes place, so the result
        /// is whatever the storage holds at the moment of the call.
        /// </summary>
        public Task<LevelRushRallyChallengeState> GetCurrentChallenge()
        {
            return Task.FromResult(_challengeStorage.CurrentChallenge.Value);
        }

        public event Action<LevelRushRallyChallengeState> ProgressChanged = state => { };
        #endregion

        #region Subscribe\unsubscribe
        private void Subscribe()
        {
            _userInfoProvider.ProgressChanged += OnProgressChanged;
        }

        private void Unsubscribe()
        {
            _userInfoProvider.ProgressChanged -= OnProgressChanged;
        }
        #endregion

        /// <summary>
        /// The user info event carries no data, so the stored challenge is read at the moment of
        /// each change.
        /// </summary>
        private void OnProgressChanged()
        {
            ProgressChanged(_challengeStorage.CurrentChallenge.Value);
        }

        public void Dispose()
        {
            Unsubscribe();
        }
    }
    #endregion
}
