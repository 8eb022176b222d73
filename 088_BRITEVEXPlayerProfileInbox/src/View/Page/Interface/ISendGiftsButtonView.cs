/*
 * Page view contract for the send-gift buttons, extending IPresenterView. Each command takes an
 * InboxSendButtonType, so one view drives all three buttons.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.PlayerProfile.Inbox.View.Page.Interface
{
    public interface ISendGiftsButtonView : IPresenterView
    {
        void EnableSendButton(InboxSendButtonType buttonType);
        void DisableSendButton(InboxSendButtonType buttonType);
        void ShowSendTimer(InboxSendButtonType buttonType);
        void SetSendTimerText(string timerText, InboxSendButtonType buttonType);
        void HideSendTimer(InboxSendButtonType buttonType);
        /// <summary>
        /// Receives the sent count and the limit as raw ints and leaves how they are shown to the
        /// view.
        /// </summary>
        void SetSendLimitText(int alreadySend, int sendLimit, InboxSendButtonType buttonType);

        /// <summary>
        /// The signature requires all three subtitle strings plus the button type, so a caller
        /// passes texts for every kind even when updating a single button.
        /// </summary>
        void SetSendSubtitleText(string coinsText, string mysteryText, string cardsText,
            InboxSendButtonType buttonType);
        /// <summary>
        /// The strings below come in three groups of three, one text per button kind each: out of
        /// tradable, no friends and send limit.
        /// </summary>
        string CoinsPerDayTxtOutOfTradableText { get; }
        string MysteryPerDayTxtOutOfTradableText { get; }
        string CardsPerDayTxtOutOfTradableText { get; }

        string CoinsPerDayTxtNoFriendsText { get; }
        string MysteryPerDayTxtNoFriendsText { get; }
        string CardsPerDayTxtNoFriendsText { get; }
        string SubTitleCoinsPerDayTxtSendLimitText { get; }
        string SubTitleMysteryPerDayTxtSendLimitText { get; }
        string SubTitleCardsPerDayTxtSendLimitText { get; }
    }
}
