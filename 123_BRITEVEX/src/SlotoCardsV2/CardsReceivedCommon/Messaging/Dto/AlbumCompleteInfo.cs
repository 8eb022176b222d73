/*
 * Album id with a bonus value the offline handler reserves in the balance.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
  public class AlbumCompleteInfo
  {
    public int albumId;
    public long bonusValue;
  }
}
