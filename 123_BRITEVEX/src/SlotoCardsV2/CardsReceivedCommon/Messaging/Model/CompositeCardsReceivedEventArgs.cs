/*
 * Extends the event args with an array of message ids, a count kept as CompositeArgsCount, and a
 * list pairing card ids with sender ids. The base constructor is called without a sender id or
 * inner circle cards, so both stay null, and iteration defaults to 0 when omitted.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model
{
  public class CompositeCardsReceivedEventArgs : CardsReceivedEventArgs
  {
    public readonly string[] MessageIds;
    public readonly int CompositeArgsCount;
    public readonly List<ClanCardReceivedSenderInfo> SendersMap;


    public CompositeCardsReceivedEventArgs(int[] affectedCardIds, int[] albumIds, CardsReceivedInfo info, string triggerType, bool autoClose,
      string messageId, string[] messageIds,
      int[] affectedAlbums, SetPayloadInfo[] sets, AlbumPayloadInfo[] albums, int compositeArgsCount, List<ClanCardReceivedSenderInfo> sendersMap, int iteration = 0) 
      : base(affectedCardIds, albumIds, info, triggerType, autoClose, messageId, affectedAlbums, sets, albums, iteration)
    {
      MessageIds = messageIds;
      CompositeArgsCount = compositeArgsCount;
      SendersMap = sendersMap;
    }
  }
}
