/*
 * Shows the auctions challenge popup and lets a declined challenge be swapped once for a new one.
 * Execute stores the controller, context and progress in fields that later steps read and
 * overwrite, so one instance should serve one flow at a time. On Decline an overlay covers two
 * fetches: an alternative item, then, only if that item is valid, the "auctions" time challenge.
 * When that challenge is non-empty the popup is shown again with the service's current InfoModel.
 * The second result is not checked for Decline again. Execute resolves to _progress: the caller's
 * progress, or whatever the decline path stored, which may be Empty.
 */
namespace BRITEVEX.Auctions.Command
{
    using System.Threading.Tasks;
    using Service;
    using TimeChallenges.API.Service;
    using SF.Common;
    using AutofacExtensions.Controllers;
    using SF.Common.Controllers.Infra;
    using BRITEVEX.Auctions.Api.Model;
    using Controller.Popup;
    using BRITEVEX.Auctions.View.Popup;
    using SF.Common.View;
    using BRITEVEX.TimeChallenges.API.Model;

    public class AuctionsShowNextChallengeCommand
    {
        private readonly IAuctionsService _auctionsService;
        private readonly ITimeChallengesService _timeChallengesService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerRunner _controllerRunner;
        private SF.Common.UI.IViewContext _context;
        private IControllerBase _controller;
        /// <summary>
        /// Replaced in NewChallengeInfoReceived even when the fetch produced Empty, so Execute can
        /// resolve to TimeChallengeInfoModel.Empty after a decline.
        /// </summary>
        private TimeChallengeInfoModel _progress;

        public AuctionsShowNextChallengeCommand(IAuctionsService auctionsService, ITimeChallengesService timeChallengesService,  
            IOverlayFactory overlayFactory, IControllerRunner controllerRunner)
        {
            _auctionsService = auctionsService;
            _timeChallengesService = timeChallengesService;
            _overlayFactory = overlayFactory;
            _controllerRunner = controllerRunner;
        }

        public Task<TimeChallengeInfoModel> Execute(IControllerBase controller, AuctionsInfoModel auctionsInfo, TimeChallengeInfoModel progress, SF.Common.UI.IViewContext context)
        {
            _controller = controller;
            _context = context;
            _progress = progress;

            // Every step uses the controller's StopToken, so stopping the controller cancels the
            // remaining steps.
            return Observable.FromAsync(() => ShowChallengePopup(auctionsInfo, progress))
                             .Then(GetNewChallengeIfRequested, _controller.StopToken)
                             .Then(MarkNextChallengePopupAsShown, _controller.StopToken);
        }

        private Task<AuctionsPopupResult> ShowChallengePopup(AuctionsInfoModel auctionsInfo, TimeChallengeInfoModel progress)
        {
            return _controllerRunner.Run<AuctionsChallengeController, AuctionsPopupResult>(_controller, (c) => { c.WithData(auctionsInfo, progress); }, null, _context);
        }

        private Task<AuctionsPopupResult> GetNewChallengeIfRequested(AuctionsPopupResult result)
        {
            // Any result other than Decline passes through unchanged, leaving _progress as the
            // caller's progress.
            if (result != AuctionsPopupResult.Decline)
            {
                return Task.FromResult(result);
            }

            // The overlay stays up while the alternative item and new challenge are fetched, and
            // is closed in NewChallengeInfoReceived, or at once when a fetch fails.
            var overlay = _overlayFactory.Show(_context);

            // An invalid alternative item short-circuits to Empty without fetching a challenge,
            // and NewChallengeInfoReceived then treats it as no new challenge. Catch covers only
            // the two fetches, disposing the overlay before rethrowing. If no new challenge
            // arrives, the original Decline result flows on.
            return Observable.FromAsync(GetAlternativeChallenge).ThenIf((info) => info.IsValid, GetNewChallengeInfo,
                                                                        TimeChallengeInfoModel.Empty, _controller.StopToken)
                                     .Catch(ex => { overlay.Dispose(); return Task.FromException<TimeChallengeInfoModel>(ex); })
                                     .ThenIf((p) => NewChallengeInfoReceived(p, overlay), () => ShowChallengePopup(_auctionsService.InfoModel, _progress), 
                                         result, _controller.StopToken);
        }

        private Task<AuctionsInfoModel> GetAlternativeChallenge()
        {
            return _auctionsService.GetAlternativeItem();
        }

        private Task<TimeChallengeInfoModel> GetNewChallengeInfo()
        {
            return _timeChallengesService.Get("auctions");
        }

        /// <summary>
        /// Acts as both the overlay closer and the condition for re-showing the popup, so it runs
        /// exactly once on every path that reaches it, including the Empty one.
        /// </summary>
        private bool NewChallengeInfoReceived(TimeChallengeInfoModel info, System.IDisposable overlay)
        {
            overlay.Dispose();

            _progress = info;

            return _progress != TimeChallengeInfoModel.Empty;
        }

        /// <summary>
        /// The popup result is ignored; only the stored progress is returned.
        /// </summary>
        private Task<TimeChallengeInfoModel> MarkNextChallengePopupAsShown(AuctionsPopupResult result)
        {
            return Task.FromResult(_progress);
        }
    }
}
