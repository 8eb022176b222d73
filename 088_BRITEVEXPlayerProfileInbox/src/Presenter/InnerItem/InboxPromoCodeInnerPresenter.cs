/*
 * Renders a promo-code inner item: an image chosen by reward type, its title, a subtitle that
 * falls back to a default text when empty, the multiplier percent, and a countdown if it has an
 * expiry date. It needs the text, image and timer interfaces and a promo-code model, otherwise it
 * returns early.
 */
using System;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using BRITEVEX.PromoCodes.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
  public class InboxPromoCodeInnerPresenter : IInboxInnerPresenter
  {
    public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
    {
      IInboxInnerTextView innerTextView = view as IInboxInnerTextView;
      IInboxInnerImageView innerImage = view as IInboxInnerImageView;
      IInboxTimerView timerView = view as IInboxTimerView;
      InboxPromoCodeInnerModel promoCode = viewModel.Data as InboxPromoCodeInnerModel;
      if (innerTextView == null || innerImage == null || promoCode == null || timerView == null)
        return;
      // Reward types other than the three listed set no image.
      switch (promoCode.Model.RewardType)
      {
        case RewardType.Coin:
          innerImage.SetCoinsPromoCodeImage();
          break;
        case RewardType.MultiCoins:
          innerImage.SetPiggyPromoCodeImage();
          break;
        case RewardType.Gem:
          innerImage.SetGemsPromoCodeImage();
          break;
      }
      innerTextView.SetTitle(promoCode.Model.Title);
      innerTextView.SetSubTitle(string.IsNullOrEmpty(promoCode.Model.Subtitle) ? texts.Line1InnerItemPromoCodeText : promoCode.Model.Subtitle);
      innerTextView.SetPromoCodesPercent(promoCode.Model.Multiplier, promoCode.Model.RewardType);
      if (!promoCode.Model.ExpireDate.HasValue)
        return;
      // An expiry of one day or more shows whole days rounded up, e.g. 1 day 2 hours shows 2;
      // under a day shows hh:mm:ss; zero or less finishes the timer.
      timerView.StartTimer((Action) (() =>
      {
        TimeSpan expireIn = promoCode.ExpireIn;
        if (expireIn <= TimeSpan.Zero)
          timerView.TimerFinished();
        else if (expireIn >= TimeSpan.FromDays(1.0))
          timerView.SetTimerDaysText((int) Math.Ceiling(expireIn.TotalDays));
        else
          timerView.SetTimerText(expireIn.ToString("hh\\:mm\\:ss"));
      }));
    }
  }
}
