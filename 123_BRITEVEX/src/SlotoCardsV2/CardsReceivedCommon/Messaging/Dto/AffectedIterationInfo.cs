/*
 * Pairs an album id with an iteration number, one entry of affectedIterations.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
  public class AffectedIterationInfo
  {
    public int albumId;
    public int iteration;
  }
}
