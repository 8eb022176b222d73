/*
 * Collects the reward of one regular challenge, then refreshes the challenge list and starts the
 * next challenge. Execute remembers the controller and runs PerformCollect, which hands the reward
 * to IDashesCollectRewardsCommand. It then chains Refresh after it on the controller's stop token.
 * The collect command also gets Refresh as a callback, so Refresh caches its task in _refreshTask
 * and both callers share one refresh-and-start run.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using BRITEVEX.Dashes.RegularChallenges.Service;
using XLog;

namespace BRITEVEX.Dashes.RegularChallenges.Command
{
    public class DashesRegularChallengeCollectCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IDashesRegularChallengesService _regularChallengesService;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesRegularChallengeCollectCommand));
        private IControllerBase _controller;
        
        /// <summary>
        /// Created by the first Refresh call and never cleared in this class, so any later call on
        /// the same instance, including a second Execute, gets this same task.
        /// </summary>
        private Task<DashesRegularChallengesStorage> _refreshTask;
        public DashesRegularChallengeCollectCommand(ICommandFactory commandFactory, IDashesRegularChallengesService regularChallengesService)
        {
            _commandFactory = commandFactory;
            _regularChallengesService = regularChallengesService;
        }
 
        public Task<DashesRegularChallengesStorage> Execute(IControllerBase controller, DashesRegularChallengeModel challengeModel)
        {
            _controller = controller;
            return Observable
                .FromAsync(() => PerformCollect(challengeModel))
                .Then(_ => Refresh(), controller.StopToken);
        }

        private Task<DashesPopupResult> PerformCollect(DashesRegularChallengeModel challengeModel)
        {
            // A challenge without an active reward never reaches the collect command; the caller
            // gets DashesPopupResult.Error, and Execute still chains Refresh after this result.
            if (!challengeModel.HasReward)
            {
                Log.Error($"Can't collect not active reward for challenge {challengeModel.Id}");
                return Task.FromResult(DashesPopupResult.Error);
            }

            // The total count is read from the service's current storage at this moment, before
            // any refresh has run.
            var parameters = new DashesCollectParameters(DashesSubFeatureType.DashesRegularChallenges, 
                challengeModel.RewardId,
                challengeModel.AssetKeys,
                challengeModel.Index,
                _regularChallengesService.ChallengesStorage.TotalCount);
            
            return _commandFactory.Get<IDashesCollectRewardsCommand>()
                .Execute(_controller, parameters, async () => await Refresh());
        }

        private Task<DashesRegularChallengesStorage> Refresh()
        {
            _refreshTask = _refreshTask ?? Observable
                .FromAsync(RefreshChallenges)
                .Then(StartNextChallenge, _controller.StopToken);
            return _refreshTask;
        }
        
        private Task<DashesRegularChallengesStorage> RefreshChallenges()
        {
            return _regularChallengesService.RefreshInfo();
        }

        /// <summary>
        /// The refreshed storage argument is not used; the returned storage comes from the start
        /// command.
        /// </summary>
        private Task<DashesRegularChallengesStorage> StartNextChallenge(DashesRegularChallengesStorage storage)
        {
            return _commandFactory.Get<DashesRegularChallengesStartCommand>().Execute();
        }
    }
}
