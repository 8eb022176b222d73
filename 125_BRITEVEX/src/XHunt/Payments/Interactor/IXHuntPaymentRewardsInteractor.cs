/*
 * LoadRewards returns reward view models synchronously; it takes a token but returns no Task.
 */
using BRITEVEX.XHunt.Payments.Model;
using System.Collections.Generic;
using System.Threading;

namespace BRITEVEX.XHunt.Payments.Interactor
{
public interface IXHuntPaymentRewardsInteractor
{
List<XHuntPaymentRewardViewModel> LoadRewards(CancellationToken token);
}
}
