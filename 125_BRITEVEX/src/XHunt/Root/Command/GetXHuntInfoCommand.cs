/*
 * Builds the summary of one chase: it loads the chase state, resolves the chase icon URL and
 * reports whether the chase is still running. ForceUpdate drives both steps: it forces a fresh
 * state load and picks the uncached icon lookup over the cached one. A missing state, or
 * cancellation after either await, yields null.
 */
using System.Threading.Tasks;
using SF.Common.Time;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using XLog;

namespace BRITEVEX.XHunt.Root.Command
{
    public class GetXHuntInfoCommand : IGetXHuntInfoCommand
    {
        private readonly IXHuntLoadChaseStateBriefCommand _loadChaseStateBriefCommand;
        private readonly IDateTimeService _timeService;
        private readonly IXHuntConfigProvider _configProvider;
        private readonly IDynamicAssetsService _assetsService;

        public GetXHuntInfoCommand(
            IXHuntLoadChaseStateBriefCommand loadChaseStateBriefCommand,
            IDateTimeService timeService,
            IXHuntConfigProvider configProvider,
            IDynamicAssetsService assetsService)
        {
            _loadChaseStateBriefCommand = loadChaseStateBriefCommand;
            _timeService = timeService;
            _configProvider = configProvider;
            _assetsService = assetsService;
        }

        public async Task<XHuntInfo> Execute(IXHuntInfoContext context)
        {
            var state = await _loadChaseStateBriefCommand.Execute(context.ChaseId, context.ForceUpdate,
                context.Token);
            if (state == null || context.Token.IsCancellationRequested)
            {
                return null;
            }

            var assetId = _configProvider.GetAssetId(context.ChaseId);

            string imageUrl;
            // On a forced update the icon URL is fetched again instead of being taken from the
            // cache.
            if (context.ForceUpdate)
            {
                imageUrl = await _assetsService.GetMediaUrlAsset(assetId, "hunt_icon", context.Token);
            }
            else
            {
                imageUrl = await _assetsService.GetMediaUrlAssetWithCache(assetId, "hunt_icon", context.Token);
            }

            if (context.Token.IsCancellationRequested)
            {
                return null;
            }

            // The comparison is strictly later than now, so at exactly EndTime the chase is not
            // extended; this is the complement of the inclusive expiry test in
            // GetXHuntExpiredBonusesCommand.IsValid.
            var hasExtendedSession = state.EndTime > _timeService.UtcNow();
            return new XHuntInfo(state.ChaseId, hasExtendedSession, state.Steps, state.TotalSteps, state.EndTime,
                imageUrl);
        }
    }
}
