/*
 * Asynchronously actualizes milestone rewards with a boolean outcome, and lists the target
 * milestones as integers.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    internal interface IXHuntMilestoneUnlockingInteractor
    {
        Task<bool> ActualizeRewards(CancellationToken token);

        List<int> GetTargetMilestones();
    }
}
