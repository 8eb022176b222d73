/*
 * Card ids, new card ids and package types; merging unions each array.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
  public class CardsReceivedInfo
  {
    public int[] cards;
    public int[] newCards;
    public string[] cardPackageTypes;
  }
}
