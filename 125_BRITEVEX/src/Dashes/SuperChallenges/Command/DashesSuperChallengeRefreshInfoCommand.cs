/*
 * Forces fresh super challenge data. The cached "super-dash" time challenge is dropped first so
 * the next Get on the wrapper reloads it, then the service refreshes its feature info, and the
 * result is reduced to Unit.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Logging;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Dashes.SuperChallenges.Service;
using XLog;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Dashes.SuperChallenges.Command
{
    public class DashesSuperChallengeRefreshInfoCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashesSuperChallengeRefreshInfoCommand");

        private readonly IDashesSuperChallengesService _superChallengesService;
        private readonly ITimeChallengesServiceWrapper _challengesServiceWrapper;

        public DashesSuperChallengeRefreshInfoCommand(
            IDashesSuperChallengesService superChallengesService,
            ITimeChallengesServiceWrapper challengesServiceWrapper)
        {
            _superChallengesService = superChallengesService;
            _challengesServiceWrapper = challengesServiceWrapper;
        }

        public Task<Unit> Execute(CancellationToken token)
        {
            Log.Info(LogCategory.Feature, "Refreshing SuperDash infos");

            // Clearing the cache first keeps the service refresh and anything that reacts to it
            // from reading the stale cached challenge.
            return Observable.FromAsync(CleanTimeChallengesCache)
                             .Then(_superChallengesService.RefreshInfo, token)
                             .Then(_ => Unit.Nothing, token);
        }

        private Task<Unit> CleanTimeChallengesCache()
        {
            _challengesServiceWrapper.CleanCache("super-dash");
            return Task.FromResult(Unit.Nothing);
        }
    }
}
