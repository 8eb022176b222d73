/*
 * Chooses which action buttons a group row shows from its group type: after hiding every button,
 * coin, SlotoBucks and migration groups get collect-all, recovery, promo-code and gift-style
 * groups get see-more, gift-style groups may also get extend-gifts, and rewarded-video groups get
 * watch-video or a countdown. Views without the buttons interface, or view models without a group
 * model, are left untouched.
 */
using System; // for Action
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using BRITEVEX.RewardedVideos.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.Group
{
  public class InboxGroupButtonsPresenter : IInboxGroupPresenter
  {
    public void UpdateView(IInboxView view, InboxGroupViewModel viewModel)
    {
      IInboxGroupButtonsView buttonsView = view as IInboxGroupButtonsView;
      if (buttonsView == null || viewModel?.GroupModel == null)
        return;
      // Buttons are reset first so each branch only shows what applies; group types not listed in
      // the switch end up with no buttons.
      buttonsView.HideAllButtons();
      bool hasInnerItems = viewModel.InnerItems.Count > 0;
      switch (viewModel.GroupModel.Type)
      {
        case InboxGroupType.Coins:
        case InboxGroupType.SlotoBucks:
        case InboxGroupType.Migration:
          buttonsView.ShowCollectAllButton(hasInnerItems);
          break;
        case InboxGroupType.Recovery:
          ShowSeeMoreButton(hasInnerItems, buttonsView);
          break;
        case InboxGroupType.PromoCodes:
          ShowSeeMoreButton(hasInnerItems, buttonsView);
          break;
        case InboxGroupType.RewardedVideos:
          SetRewardedVideoButtonState(view, viewModel, buttonsView);
          break;
        case InboxGroupType.SlotoCards:
        case InboxGroupType.MiniGames:
        case InboxGroupType.GiftAfterPurchase:
        case InboxGroupType.Support:
        case InboxGroupType.MysteryGift:
          // Extend-gifts appears only when no collections are left (allowance below 1, e.g. 0), an
          // extend view model exists and the group still has items.
          bool hasExtendGiftCards = viewModel.CollectingAllowance < 1 && viewModel.InboxExtendGiftCardsViewModel != null && hasInnerItems;
          ShowSeeMoreButton(hasInnerItems, buttonsView);
          ShowExtendGiftsButton(hasExtendGiftCards, buttonsView);
          break;
      }
    }

    private void ShowExtendGiftsButton(bool hasExtendGiftCards, IInboxGroupButtonsView view)
    {
      if (hasExtendGiftCards)
        view.ShowExtendGifts();
      else
        view.HideExtendGifts();
    }

    private void ShowSeeMoreButton(bool hasInnerItems, IInboxGroupButtonsView view)
    {
      if (hasInnerItems)
        view.ShowSeeMoreContainer();
      else
        view.HideAllButtons();
    }

    private static void SetRewardedVideoButtonState(IInboxView view, InboxGroupViewModel viewModel, IInboxGroupButtonsView buttonsView)
    {
      List<InboxVideoAdInnerModel> innerModelList = viewModel.GroupModel.GetInnerItems<InboxVideoAdInnerModel>();
      IInboxTimerView timerView = view as IInboxTimerView;
      // Only the first video item is read; with no items or no timer on the view the buttons stay
      // hidden.
      if (innerModelList.IsNullOrEmpty<InboxVideoAdInnerModel>() || timerView == null)
        return;
      AdModel adModel = innerModelList[0].VideoAdModel;
      if (adModel.CanBeShown)
      {
        buttonsView.ShowWatchVideo();
      }
      else
      {
        if (!adModel.IsCooldown)
        {
          buttonsView.HideAllButtons();
          return;
        }
        buttonsView.ShowVideoTimer();
        // The callback reads ActiveInSec each time it runs, so the text follows the remaining
        // cooldown; at zero or below it reports the timer finished, and 3725 seconds shows
        // 01:02:05.
        timerView.StartTimer((Action) (() =>
        {
          TimeSpan timeSpan = TimeSpan.FromSeconds(adModel.ActiveInSec);
          if (timeSpan <= TimeSpan.Zero)
            timerView.TimerFinished();
          else
            timerView.SetTimerText(timeSpan.ToString("hh\\:mm\\:ss"));
        }));
      }
    }
  }
}
