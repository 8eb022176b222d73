/*
 * Refreshes auctions info through the service, then logs whether the result is the Empty or the
 * Expired marker model. Both flags are false for any other model. The returned task completes
 * after the log line and discards the model itself. A failed refresh skips LogResult, according to
 * how Then propagates errors.
 */
namespace BRITEVEX.Auctions.Command
{
    using System.Threading;
    using System.Threading.Tasks;
    using Service;
    using SF.Common;
    using Monosyne;
    using BRITEVEX.Auctions.Api.Model;
    using XLog;

    public class AuctionsInitializationCommand
    {
        private readonly BRITEVEX.Auctions.Service.IAuctionsService _auctionsService;
        private readonly XLog.Logger _log = LogManager.Default.GetLogger("AuctionsInitializationCommand");

        public AuctionsInitializationCommand(BRITEVEX.Auctions.Service.IAuctionsService auctionsService)
        {
            _auctionsService = auctionsService;
        }

        public Task Execute(CancellationToken token)
        {
            return Observable.FromAsync(GetAuctionState)
                             .Then(LogResult, token);
        }

        private Task<AuctionsInfoModel> GetAuctionState()
        {
            return _auctionsService.RefreshInfo();
        }

        private Task<Unit> LogResult(AuctionsInfoModel model)
        {
            // Each flag is an == comparison against a marker instance, so an ordinary model logs
            // both as false.
            _log.Info($"Initialization finished (isEmptyModel = {model == AuctionsInfoModel.Empty}, isExpiredModel = {model == AuctionsInfoModel.Expired})");

            return Task.FromResult(Unit.Nothing);
        }
    }
}
