/*
 * Wraps an album id; merging keeps one payload per AlbumId.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model
{
  public class AlbumPayloadInfo
  {
    public readonly int AlbumId;

    public AlbumPayloadInfo(int albumId)
    {
      AlbumId = albumId;
    }
  }
}
