/*
 * Runs the curtains screen that opens an auction. WithData sets the estimated value and keeps the
 * info model, whose boosted flag decides whether the promoted label is shown on open and hidden on
 * close. WithData must therefore run before ShowCurtains or HideCurtains. ShowCurtains shows the
 * view, shows the label when boosted and then idles for five seconds, passing the token to each
 * continuation. HideCurtains plays the finish sound while the view hides.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common;
using SF.Common.Time;
using Core.Utils;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for the curtains screen.
    /// </summary>
    public class AuctionsCurtainsScreenPresenter : PresenterBase<IAuctionsCurtainsScreen>
    {
        const int CurtainsScreenDelay = 5000;
        readonly IDelayWrapper _delayWrapper;
        AuctionsInfoModel _infoModel;

        [PublicAPI]
        public AuctionsCurtainsScreenPresenter(PresenterParameters parameters, IDelayWrapper delayWrapper)
            : base(parameters)
        {
            _delayWrapper = delayWrapper;
        }

        public void WithData(AuctionsGameInfoModel gameInfo, AuctionsInfoModel infoModel)
        {
            _infoModel = infoModel;
            View.SetEstimatedValue(gameInfo.EstimatedPrice);
        }

        public Task PlayCurtainsSound() => View.PlayStartingSound();

        public Task<Unit> ShowCurtains(CancellationToken token)
        {
            return View.Show()
                .Then(TryShowPromoted, token)
                .ThenAsync(WaitIdle, token);
        }

        public Task AnnounceAuction() => View.PlayReadySetAuctionSound();

        public Task HideCurtains()
        {
            Task sound = View.PlayFinishSound();
            // When the auction is boosted, the view hides only after the promoted label has
            // hidden. Otherwise a completed task lets the view hide at once.
            Task<Unit> hide = TryHidePromoted().ThenAsync(View.Hide);
            // The returned task completes only after both the finish sound and the hide sequence
            // have finished.
            return Task.WhenAll(sound, hide);
        }

        void TryShowPromoted()
        {
            if (!_infoModel.IsBoosted)
            {
                return;
            }

            View.ShowPromoted();
        }

        Task TryHidePromoted()
        {
            return _infoModel.IsBoosted
                ? View.HidePromoted()
                : TaskUtils.CompletedTask;
        }

        Task WaitIdle()
        {
            return _delayWrapper.Delay(CurtainsScreenDelay);
        }
    }
}
