/*
 * Message body with public fields; the observer filters on triggerType and affectedAlbums, and the
 * offline handler reads setPayloads, albumPayloads and affectedAlbums.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
  public class CardsReceivedMessage
  {
    public AlbumCompleteInfo[] albumPayloads;
    public SetCompleteInfo[] setPayloads;
    public CardsReceivedInfo cardPayload;
    public TriggerInfo triggerInfo;
    public string triggerType;
    public string requestId;
    public int[] affectedAlbums;
    public AffectedIterationInfo[] affectedIterations;
    public CardClientInfo[] cardsClientInfo;
  }
}
