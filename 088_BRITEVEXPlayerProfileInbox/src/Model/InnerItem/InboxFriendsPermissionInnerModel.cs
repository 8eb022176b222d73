/*
 * Inbox item with no data, tagged only with the FriendPermissions data source.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxFriendsPermissionInnerModel : InboxInnerModelBase
  {
    public InboxFriendsPermissionInnerModel() => this.DataSourceType = InboxItemDataSourceType.FriendPermissions;
  }
}
