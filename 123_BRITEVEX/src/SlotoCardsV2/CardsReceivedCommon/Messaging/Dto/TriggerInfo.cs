/*
 * Holds the sender user id string of a trigger.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
  public class TriggerInfo
  {
    public string senderUserId;
  }
}
