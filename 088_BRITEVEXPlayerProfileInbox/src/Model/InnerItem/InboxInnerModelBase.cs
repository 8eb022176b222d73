/*
 * Common fields for every inbox item. Priority starts at NotAssignedPriority (-1) until something
 * assigns it.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxInnerModelBase
  {
    public const int NotAssignedPriority = -1;
    public InboxItemDataSourceType DataSourceType;
    public InboxItemDataSubSourceType DataSubSourceType;
    public int Priority = -1;
  }
}
