/*
 * Pairs a card id with a package type string.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
  public class CardClientInfo
  {
    public int cardId;
    public string packageType;
  }
}
