/*
 * Sets the title and subtitle of one cashback bonus item in the inbox. UpdateView needs the view
 * to be an IInboxInnerTextView and then splits on the bonus type: an initial cashback bonus uses
 * its coin amount directly, and any other bonus needs CashbackBonusInfo attached as additional
 * data. Every text comes from the IInboxInnerTexts passed in.
 */
using Monosyne.Ext;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.Cashback;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxCashbackInnerTextsPresenter : IInboxInnerPresenter
    {
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel,
            IInboxInnerTexts texts)
        {
            var textView = view as IInboxInnerTextView;
            var model = viewModel.Data as InboxBonusInnerModel;
            // Only a missing text view stops here; a null model goes on to the else branch, where
            // the null-conditional call gives a null bonusInfo and the method returns.
            if (textView == null) return;

            if (model != null && model.BonusType == BonusTypeId.CashbackInitialBonus)
            {
                SetCashbackInitialData(model, textView, texts);
            }
            else
            {
                var bonusInfo = model?.GetAdditionalData<CashbackBonusInfo>();
                if (bonusInfo == null) return;

                SetCashbackData(model, bonusInfo, textView, texts);
            }
        }

        /// <summary>
        /// Matches the cashback type against exact, case-sensitive strings; a type in neither group
        /// sets no text at all.
        /// </summary>
        private void SetCashbackData(InboxBonusInnerModel model, CashbackBonusInfo bonusInfo,
            IInboxInnerTextView textView, IInboxInnerTexts texts)
        {
            if (bonusInfo.cashbackType == "CLUB" 
                || bonusInfo.cashbackType == "CLUB_VIP"
                || bonusInfo.cashbackType == "VIP")
            {
                textView.SetTitle(texts.Line0InnerItemCashbackBonusGCPText);
                // The subtitle format gets one argument, the item's coin amount formatted by
                // ToCommaSeparatedString.
                textView.SetSubTitle(string.Format(texts.Line1CoinsNoEMarkTextFormat, model.CoinsAmount.ToCommaSeparatedString()));
            }
            else if (bonusInfo.cashbackType == "PROMO_DELUXE" 
                     || bonusInfo.cashbackType == "PROMO_BASIC" 
                     || bonusInfo.cashbackType == "PROMO_PLUS")
            {
                textView.SetTitle(texts.Line0InnerItemCashbackPromoBonusGCPText);
                textView.SetSubTitle(string.Format(texts.Line1CashbackPromoBonusGCPTextFormat, model.CoinsAmount.ToCommaSeparatedString()));
            }
            
        }
        
        /// <summary>
        /// The initial bonus needs no CashbackBonusInfo, so it is served even when no additional
        /// data is attached.
        /// </summary>
        private void SetCashbackInitialData(InboxBonusInnerModel model, IInboxInnerTextView textView, IInboxInnerTexts texts)
        {
            textView.SetTitle(texts.Line0InnerItemCashbackInitialBonusGCPText);
            textView.SetSubTitle(string.Format(texts.Line1CashbackInitialBonusGCPTextFormat, model.CoinsAmount.ToCommaSeparatedString()));
        }
    }
}
