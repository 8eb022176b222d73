/*
 * Base for inbox item filters, where IsValidModel decides whether one inner item matches.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Configuration
{
  public abstract class InboxFilterBase
  {
    public int Priority;

    public abstract bool IsValidModel(InboxInnerModelBase model);
  }
}
