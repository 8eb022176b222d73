/*
 * Inbox short model that adds nothing to PlayerProfileFeatureShortModelBase.
 */
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model
{
  public class InboxShortModel : PlayerProfileFeatureShortModelBase
  {
  }
}
