/*
 * Wraps a set id; merging keeps one payload per SetId.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model
{
  public class SetPayloadInfo
  {
    public readonly int SetId;

    public SetPayloadInfo(int setId)
    {
      SetId = setId;
    }
  }
}
