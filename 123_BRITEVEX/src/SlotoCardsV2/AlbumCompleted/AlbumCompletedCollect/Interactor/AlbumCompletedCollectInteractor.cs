/*
 * A thin interactor for the album-completed collect step that passes each call straight through.
 * The two bonus checks go to the completion verification, and the collect goes to the completion
 * bonus service.
 */
using Monosyne;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Service;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor
{
    internal class AlbumCompletedCollectInteractor : IAlbumCompletedCollectInteractor
    {
        private readonly ISlotoCardsCompletionVerification _completionVerification;
        private readonly IAlbumCompletionBonusService _completionBonusService;

        public AlbumCompletedCollectInteractor(
            IAlbumCompletionBonusService completionBonusService,
            ISlotoCardsCompletionVerification completionVerification)
        {
            _completionBonusService = completionBonusService;
            _completionVerification = completionVerification;
        }

        public bool IsRewardWithBonusesSupported(int albumId)
        {
            return _completionVerification.IsRewardWithBonusesSupported(albumId);
        }

        /// <summary>
        /// Unlike the support check, this takes no album id, so enablement is asked once for all
        /// albums.
        /// </summary>
        public bool IsRewardWithBonusEnabled()
        {
            return _completionVerification.IsRewardWithBonusesEnabled();
        }

        /// <summary>
        /// Passes albumId and iteration unchanged and returns the service's own task, so any
        /// failure in collecting reaches the caller.
        /// </summary>
        public Task<Unit> CollectAlbumCompletionReward(int albumId, int iteration)
        {
            return _completionBonusService.CollectAlbumCompletionBonus(albumId, iteration);
        }
    }
}
