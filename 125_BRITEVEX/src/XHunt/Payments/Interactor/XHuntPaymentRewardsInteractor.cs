/*
 * Hands the reward view models kept in payment storage to the rewards list. It loads nothing
 * itself and ignores the cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using BRITEVEX.XHunt.Payments.Model;
using BRITEVEX.XHunt.Payments.Storage;

namespace BRITEVEX.XHunt.Payments.Interactor
{
    public class XHuntPaymentRewardsInteractor : IXHuntPaymentRewardsInteractor
    {
        private readonly IXHuntPaymentStorage _storage;
        public XHuntPaymentRewardsInteractor(IXHuntPaymentStorage storage)
        {
            _storage = storage;
        }
        
        public List<XHuntPaymentRewardViewModel> LoadRewards(CancellationToken token)
        {
            // Returns the stored list reference unchanged, which is null until SetRewards has been
            // called.
            return _storage.RewardViewModels;
        }
    }
}
