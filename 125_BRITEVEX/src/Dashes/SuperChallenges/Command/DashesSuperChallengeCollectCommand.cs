/*
 * Collects a finished super challenge reward and then refreshes the super challenge data. Execute
 * chains four steps on the controller's stop token: perform the collect, map its popup result into
 * a field, refresh, and return the stored result. The refresh task is shared between the chain and
 * the rewards command callback, so one instance refreshes at most once.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.SuperChallenges.Api;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using XLog;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Dashes.SuperChallenges.Command
{
    public class DashesSuperChallengeCollectCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashesSuperChallengeCollectCommand");

        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Captured in Execute so RefreshInternal, which runs later as a callback, cancels along
        /// with the owning controller.
        /// </summary>
        private CancellationToken _token;
        /// <summary>
        /// Memoizes the refresh; whichever caller reaches Refresh first starts it, and later
        /// callers get the same task.
        /// </summary>
        private Task<Unit> _refreshTask = null;
        /// <summary>
        /// Starts as Error and is overwritten by SaveCollectResult, so ProcessPopupResult returns
        /// Error only if that step never ran.
        /// </summary>
        private DashesPopupResult _collectResult = DashesPopupResult.Error;

        public DashesSuperChallengeCollectCommand(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public Task<DashesPopupResult> Execute(IControllerBase controller, DashesSuperChallengeModel challengeModel)
        {
            _token = controller.StopToken;

            // Trace with a model that is not finished: PerformCollect returns Error,
            // SaveCollectResult stores DialogClosed, Refresh still runs, and the caller receives
            // DialogClosed.
            return Observable.FromAsync(() => PerformCollect(controller, challengeModel))
                             .Then(SaveCollectResult, _token)
                             .Then(Refresh, _token)
                             .Then(_ => ProcessPopupResult(), _token);
        }

        private Task<DashesPopupResult> PerformCollect(IControllerBase controller, DashesSuperChallengeModel challengeModel)
        {
            // Precondition: the challenge must be Finished and carry a reward; otherwise nothing
            // is sent and Error flows down the chain.
            if (challengeModel.Status != TimeChallenges.API.Model.TimeChallengeStatus.Finished || !challengeModel.HasReward)
            {
                Log.Error("Can't collect not active reward for challenge " + challengeModel.Id);
                return Task.FromResult(DashesPopupResult.Error);
            }

            return _commandFactory
                .Get<IDashesCollectRewardsCommand>()
                .Execute(
                    controller,
                    new DashesCollectParameters(
                        DashesSubFeatureType.DashesSuperChallenges,
                        challengeModel.RewardId,
                        challengeModel.AssetKeys),
                    Refresh);
        }

        private void SaveCollectResult(DashesPopupResult popupResult)
        {
            // Only Close is kept as it is; every other result, Error included, is reported as
            // DialogClosed.
            _collectResult = popupResult == DashesPopupResult.Close ? popupResult : DashesPopupResult.DialogClosed;
        }

        private Task<Unit> Refresh()
        {
            _refreshTask = _refreshTask ?? RefreshInternal();
            return _refreshTask;
        }

        private Task<Unit> RefreshInternal()
        {
            return _commandFactory.Get<DashesSuperChallengeRefreshInfoCommand>().Execute(_token);
        }

        private Task<DashesPopupResult> ProcessPopupResult()
        {
            return Task.FromResult(_collectResult);
        }
    }
}
