/*
 * Sets the group's header icon or state from its group type: Coins and Migration share the coins
 * icon, and FriendsPermission gets a state call rather than an icon. Views lacking the state
 * interface and view models without a group model are skipped, and any type not listed leaves the
 * view as it was.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.Group
{
  public class InboxGroupStatePresenter : IInboxGroupPresenter
  {
    public void UpdateView(IInboxView view, InboxGroupViewModel viewModel)
    {
      IInboxStateView inboxStateView = view as IInboxStateView;
      if (inboxStateView == null || viewModel?.GroupModel == null)
        return;
      // Each case makes exactly one call on the state view; the switch has no default, so a new
      // group type needs its own case here to get an icon.
      switch (viewModel.GroupModel.Type)
      {
        case InboxGroupType.Coins:
        case InboxGroupType.Migration:
          inboxStateView.SetIconCoins();
          break;
        case InboxGroupType.SlotoCards:
          inboxStateView.SetIconSlotocards();
          break;
        case InboxGroupType.MysteryGift:
          inboxStateView.SetIconMysteryGift();
          break;
        case InboxGroupType.MiniGames:
          inboxStateView.SetIconMiniGames();
          break;
        case InboxGroupType.Support:
          inboxStateView.SetIconSupport();
          break;
        case InboxGroupType.GiftAfterPurchase:
          inboxStateView.SetIconGiftCards();
          break;
        case InboxGroupType.PromoCodes:
          inboxStateView.SetIconPromoCodes();
          break;
        case InboxGroupType.Recovery:
          inboxStateView.SetIconRecovery();
          break;
        case InboxGroupType.RewardedVideos:
          inboxStateView.SetIconRewardedVideo();
          break;
        case InboxGroupType.FriendsPermission:
          inboxStateView.SetFriendsPermissionState();
          break;
        case InboxGroupType.SlotoBucks:
          inboxStateView.SetSlotoBucksIcon();
          break;
      }
    }
  }
}
