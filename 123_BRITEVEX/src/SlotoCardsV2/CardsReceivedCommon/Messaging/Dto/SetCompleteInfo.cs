/*
 * Set id with a bonus value the offline handler reserves under that id.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
  public class SetCompleteInfo
  {
    public int setId;
    public long bonusValue;
  }
}
