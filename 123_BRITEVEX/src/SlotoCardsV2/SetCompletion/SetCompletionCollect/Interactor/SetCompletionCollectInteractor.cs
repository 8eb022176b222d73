/*
 * Passes calls straight through to two services: the per-album support check and the enabled flag
 * go to completion verification, and the actual collect goes to the bonus service.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service;
using XLog;
using JetBrains.Annotations;
using BRITEVEX.Utility;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Interactor
{
    internal class SetCompletionCollectInteractor : ISetCompletionCollectInteractor
    {
        [NotNull] private readonly ISlotoCardsCompletionVerification _completionVerification;
        [NotNull] private readonly ISetCompletionBonusService _setCompletionBonusService;

        public SetCompletionCollectInteractor(
            [NotNull] ISlotoCardsCompletionVerification completionVerification,
            [NotNull] ISetCompletionBonusService setCompletionBonusService)
        {
            _completionVerification = completionVerification;
            _setCompletionBonusService = setCompletionBonusService;
        }

        /// <summary>
        /// Support is checked per album. The presenter uses it to decide whether a bonus collect is
        /// needed before the coin animation.
        /// </summary>
        public bool IsRewardWithBonusesSupported(int albumId)
        {
            return _completionVerification.IsRewardWithBonusesSupported(albumId);
        }

        public bool IsRewardWithBonusEnabled()
        {
           return _completionVerification.IsRewardWithBonusesEnabled();
        }

        /// <summary>
        /// Collects the bonus for one set. The presenter treats any fault of this task as a failed
        /// collect.
        /// </summary>
        public Task<Unit> CollectSetCompletionReward(SetCompletionInfo setCompletion)
        {
            return _setCompletionBonusService.CollectSetCompletionBonus(setCompletion);
        }
    }
}
