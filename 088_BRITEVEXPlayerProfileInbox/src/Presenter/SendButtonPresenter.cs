/*
 * Drives one send-gifts button for a single button type from a sending-availability result.
 * UpdateState enables or disables the button, sets its subtitle and, while on cooldown, starts a
 * countdown. A repeating timer of IntervalMs calls OnTick, which compares the stored end time with
 * the current UTC time, updates the timer text and, once the time has passed, hides the timer,
 * stops the ticking and raises FriendsCooldownTsReached. _endTs is shared between SetupTimer,
 * which writes it, and OnTick, which reads it; disposing the view stops the timer and detaches the
 * handler.
 */
using System;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.PlayerProfile.Inbox.View.Page;
using BRITEVEX.PlayerProfile.Inbox.View.Page.Interface;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter
{
    public class SendButtonPresenter : Presenters.Presenter.PresenterBase<ISendGiftsButtonView>
    {
        public class Params
        {
            public InboxSendButtonType ButtonType;
            public bool ShowSentCount;
            public bool ShowSentLimit;
        }
        
        private const int IntervalMs = 1000;
        
        /// <summary>
        /// Starts with an empty handler, so raising it with no subscribers does not throw a
        /// NullReferenceException.
        /// </summary>
        public event Action FriendsCooldownTsReached = () => { };
        
        private readonly InboxSendButtonType _buttonType; 
        private readonly bool _showSentCount;
        private readonly bool _showSentLimit;
        private readonly Monosyne.GameTimer _secondsTicker;
        private readonly FormatTimeParameters _timeFormat;
        private DateTime _endTs;
        
        public SendButtonPresenter(Presenters.Presenter.PresenterParameters parameters, Params buttonParameters) : 
            base(parameters)
        {
            // The colons are escaped because custom TimeSpan format strings treat an unescaped ':'
            // as a format error.
            _timeFormat = new FormatTimeParameters.Builder()
                .WithTimeFormat(@"hh\:mm\:ss")
                .Build();
            _secondsTicker = new Monosyne.GameTimer(IntervalMs, Monosyne.GameTimer.TimerMode.Repeat);
            _secondsTicker.Elapsed += OnTick;
            // Stopped straight away so that nothing ticks until a cooldown status arrives through
            // SetupTimer.
            _secondsTicker.Stop();
            _buttonType = buttonParameters.ButtonType;
            _showSentCount = buttonParameters.ShowSentCount;
            _showSentLimit = buttonParameters.ShowSentLimit;
        }
        
        /// <summary>
        /// Stops the ticker and removes the handler so that an elapsed event cannot reach a
        /// disposed view.
        /// </summary>
        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            _secondsTicker.Stop();
            _secondsTicker.Elapsed -= OnTick;
        }
        
        public void UpdateState(GetSendingAvailabilityResult availabilityResult)
        {
            if (availabilityResult == null)
                return;

            // The send-limit subtitle is written before the status switch, so the no-friends and
            // no-tradable-friends cases below overwrite it with their own texts.
            if (_showSentLimit)
                View.SetSendSubtitleText
                    (string.Format(View.SubTitleCoinsPerDayTxtSendLimitText, availabilityResult.SendLimit), 
                    string.Format(View.SubTitleMysteryPerDayTxtSendLimitText, availabilityResult.SendLimit), 
                    string.Format(View.SubTitleCardsPerDayTxtSendLimitText, availabilityResult.SendLimit), _buttonType);
            
            switch (availabilityResult.Status)
            {
                case CouponSendingAvailabilityStatus.Available:
                    View.EnableSendButton(_buttonType);
                    View.HideSendTimer(_buttonType);
                    
                    if (_showSentCount)
                        View.SetSendLimitText(availabilityResult.AlreadySend, availabilityResult.SendLimit, _buttonType);
                    
                    break;
                
                // The button stays disabled while the countdown runs; once OnTick sees the end
                // time pass, only the FriendsCooldownTsReached subscriber can bring in a new
                // status.
                case CouponSendingAvailabilityStatus.OnCooldown:
                    View.DisableSendButton(_buttonType);
                    View.ShowSendTimer(_buttonType);
                    SetupTimer(availabilityResult.CooldownResetTs);
                    break;
                
                case CouponSendingAvailabilityStatus.OutOfAvailableCouponsForToday:
                case CouponSendingAvailabilityStatus.InvalidReceiverAmount:
                case CouponSendingAvailabilityStatus.MaintenanceEnabled:
                    View.DisableSendButton(_buttonType);
                    View.HideSendTimer(_buttonType);
                    break;
                
                case CouponSendingAvailabilityStatus.NotEnoughFacebookFriendsYet:
                    View.DisableSendButton(_buttonType);
                    View.HideSendTimer(_buttonType);
                    View.SetSendSubtitleText(
                        View.CoinsPerDayTxtNoFriendsText,
                        View.MysteryPerDayTxtNoFriendsText,
                        View.CardsPerDayTxtNoFriendsText, _buttonType);
                    break;
                
                case CouponSendingAvailabilityStatus.NotEnoughTradableFriendsYet:
                    View.DisableSendButton(_buttonType);
                    View.HideSendTimer(_buttonType);
                    View.SetSendSubtitleText(
                        View.CoinsPerDayTxtOutOfTradableText, 
                        View.MysteryPerDayTxtOutOfTradableText,
                        View.CardsPerDayTxtOutOfTradableText, _buttonType);
                    break;
            }
        }
        
        
        /// <summary>
        /// Stopping first restarts the interval from zero, and calling OnTick before Start shows
        /// the remaining time at once instead of one second later.
        /// </summary>
        private void SetupTimer(DateTime cooldownTs)
        {
            _secondsTicker.Stop();
            _endTs = cooldownTs;
            OnTick();
            _secondsTicker.Start();
        }

        /// <summary>
        /// Disables the button and hides its timer without checking any availability status.
        /// </summary>
        public void DisableButton()
        {
            View.DisableSendButton(_buttonType);
            View.HideSendTimer(_buttonType);
        }

        
        private void OnTick()
        {
            // The difference is taken from DateTime.UtcNow, so cooldownTs is read as a UTC time;
            // for example, an end time 90 seconds ahead gives a positive span, and its ticks are
            // formatted with hh:mm:ss.
            var difference = _endTs - DateTime.UtcNow;
            if (difference > TimeSpan.Zero)
            {
                View.SetSendTimerText(difference.Ticks.FormatTimeToEnd(_timeFormat), _buttonType);
                return;
            }

            // Reached when the difference is zero or negative: the timer is hidden and stopped
            // before subscribers are told the cooldown is over.
            View.HideSendTimer(_buttonType);
            _secondsTicker.Stop();
            FriendsCooldownTsReached();
        }
    }
}
