/*
 * Fills the extra-spins tooltip from a payment page model and closes it automatically ten seconds
 * after it opens. WithData takes the spin count from the first main benefit, takes the price from
 * the page cost, and passes both, with the position, to the view. The constructor subscribes to
 * the view's Opened event, which starts a cancellable delay. The delay and the dispose path share
 * one cancellation source, so disposing the view cancels a pending close.
 */
namespace BRITEVEX.Dashes.RegularChallenges.View.ExtraSpinsTooltip
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using PaymentPageTemplate.API.Model.Benefits;
    using SF.Common;
    using SF.Common.Time;
    using SF.Common.Utils;
    using BRITEVEX.Dashes.RegularChallenges.Contracts;
    using BRITEVEX.Presenters.Presenter;

    public class DashesRegularChallengesExtendedSpinsTooltipPresenter : PresenterBase<IDashesExtendedSpinsTooltip>
    {
        /// <summary>
        /// 10000 milliseconds, that is ten seconds, from opening until the tooltip closes by
        /// itself.
        /// </summary>
        public const int TooltipAutoCloseDelayMs = 10000;

        private readonly IDelayWrapper _delayWrapper;
        private readonly RepeatableCancellationTokenSource _closeCts = new RepeatableCancellationTokenSource();

        public DashesRegularChallengesExtendedSpinsTooltipPresenter(
            PresenterParameters parameters,
            IDelayWrapper delayWrapper) : base(parameters)
        {
            _delayWrapper = delayWrapper;
            
            View.Opened += OnOpened;
        }

        public void WithData(PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel pageModel, ExtendedSpinsRequestDto positionDto)
        {
            var challengeBenefit = pageModel.MainBenefits.FirstOrDefault();
            // With no main benefit the count falls back to 0; the benefit data is read as the
            // challenge-extend model.
            var spinsAmount = challengeBenefit?.GetBenefitData<PaymentPageTemplateBenefitDataChallengeExtendModel>().SpinsAmount ?? 0;
            // The cost is cast to int, so the price text shows a whole number.
            var price = (int)pageModel.Cost;

            View.SetPosition(positionDto.X, positionDto.Y);
            View.SetPrice(price.ToString());
            View.SetSpinsAmount((int)spinsAmount);
        }

        /// <summary>
        /// Handles an event, so the timeout is not awaited; disposing the view cancels it without
        /// an exception reaching the game thread.
        /// </summary>
        public void OnOpened() => RunAutoCloseTimeout(_closeCts.Token);

        /// <summary>
        /// The close step runs only if the delay finishes without the token being cancelled.
        /// </summary>
        private Task<Monosyne.Unit> RunAutoCloseTimeout(CancellationToken token) =>
            _delayWrapper.Delay(TooltipAutoCloseDelayMs, token)
                .Then(CloseOnTimeout, token);

        private void CloseOnTimeout()
        {
            // Cancels the shared source before closing the view.
            _closeCts.Cancel();
            View.CloseTooltip();
        }

        protected override void OnViewDispose()
        {
            // Unsubscribing first means no new timeout can start while the pending one is being
            // cancelled.
            View.Opened -= OnOpened;
            _closeCts.Cancel();
            base.OnViewDispose();
        }
    }
}
