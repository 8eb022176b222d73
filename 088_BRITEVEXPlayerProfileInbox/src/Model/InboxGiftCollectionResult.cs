/*
 * Carries a collected flag and a close request that defaults to the empty request; Empty is one
 * shared default instance.
 */
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;

namespace BRITEVEX.PlayerProfile.Inbox.Model
{
  public class InboxGiftCollectionResult
  {
    public static readonly InboxGiftCollectionResult Empty = new InboxGiftCollectionResult();
    public bool IsCollected;
    public PlayerProfileCloseRequestBase CloseRequest = PlayerProfileCloseRequestBase.Empty;
  }
}
