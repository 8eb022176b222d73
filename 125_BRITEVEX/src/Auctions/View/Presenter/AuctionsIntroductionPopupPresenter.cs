using SF.Common;
using SF.Common.Time;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Auctions.View.Popup.Interface;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for the introduction popup.
    /// </summary>
    public class AuctionsIntroductionPopupPresenter : PresenterBase<IAuctionsIntroductionPopup>
    {
        /// <summary>
        /// This value is in seconds; it is converted to the milliseconds that Delay takes.
        /// </summary>
        public const int DelayBeforeHide = 5;
        readonly IDelayWrapper _delayWrapper;

        public AuctionsIntroductionPopupPresenter(PresenterParameters parameters, IDelayWrapper delayWrapper) :
            base(parameters)
        {
            _delayWrapper = delayWrapper;
            View.Opened += OnOpened;
        }

        void OnOpened()
        {
            View.Show()
                .ThenAsync(() => _delayWrapper.Delay(DelayBeforeHide * 1000)).Then(View.Hide);
        }

        protected override void OnViewDispose()
        {
            View.Opened -= OnOpened;
            base.OnViewDispose();
        }
    }
}
