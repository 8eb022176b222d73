/*
 * Carries one cards-received event: affected card and album ids, the received info, set and album
 * payloads, trigger type, auto-close flag, message id and iteration. AffectedCardsLoader loads one
 * album per AlbumIds entry and picks the AffectedCardIds it holds. Every field except ClanId is
 * readonly and set once in the constructor, and arrays are stored as the same references the
 * caller passed. ClanId is not set here and stays null until a caller assigns it. Sender id and
 * inner circle cards default to null.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model
{
  public class CardsReceivedEventArgs
  {
    public readonly int[] AffectedCardIds;
    public readonly int[] AlbumIds;
    public readonly CardsReceivedInfo Info;
    public readonly SetPayloadInfo[] Sets;
    public readonly AlbumPayloadInfo[] Albums;
    public readonly int[] AffectedAlbums;
    public readonly string TriggerType;
    public readonly bool AutoClose;
    public readonly string MessageId;
    public readonly string SenderId;
    public string ClanId;
    public readonly int Iteration;
    public readonly int[] InnerCircleCards;


    public CardsReceivedEventArgs(int[] affectedCardIds, int[] albumIds, CardsReceivedInfo info, string triggerType, bool autoClose, string messageId, int[] affectedAlbums,
      SetPayloadInfo[] sets,
      AlbumPayloadInfo[] albums, int iteration, string senderId = null, int[] innerCircleCards = null)
    {
      AffectedCardIds = affectedCardIds;
      AlbumIds = albumIds;
      Info = info;
      TriggerType = triggerType;
      AutoClose = autoClose;
      MessageId = messageId;
      AffectedAlbums = affectedAlbums;
      Sets = sets;
      Albums = albums;
      Iteration = iteration;
      SenderId = senderId;
      InnerCircleCards = innerCircleCards;
    }
  }
}
