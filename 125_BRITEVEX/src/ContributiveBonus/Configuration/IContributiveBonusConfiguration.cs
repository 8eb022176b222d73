/*
 * Declares a configuration that lists resource tags and creates a bonus container, with
 * cancellation, and a notifier for given machine ids.
 */
using System.Threading;
using BRITEVEX.ContributiveBonus.UI;

namespace BRITEVEX.ContributiveBonus.Configuration
{
    public interface IContributiveBonusConfiguration
    {
        string[] ResourceTags { get; }
        
        IContributeBonusContainer CreateBonusContainer(CancellationToken token);
        
        IContributiveBonusNotifier CreateNotifier(int[] machineIds);
    }
}
