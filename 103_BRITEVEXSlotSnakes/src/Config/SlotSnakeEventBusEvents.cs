/*
 * Event names on the SlotSnakes topic for the board's local flow; the board controller handles
 * ShowQMarkLevelUp and QMarkWon and answers the first with QMarkLevelUpShown.
 */
namespace BRITEVEX.SlotSnakes.Config
{
  public static class SlotSnakeEventBusEvents
  {
    public const string BoardFlowActivitiesStarted = "BoardFlowActivitiesStarted";
    public const string BoardFlowActivitiesFinished = "BoardFlowActivitiesFinished";
    public const string BoardIdleActivitiesStarted = "BoardIdleActivitiesStarted";
    public const string BoardIdleActivitiesFinished = "BoardIdleActivitiesFinished";
    public const string ShowQMarkLevelUp = "ShowQMarkLevelUp";
    public const string QMarkLevelUpShown = "QMarkLevelUpShown";
    public const string QMarkWon = "QMarkWon";
  }
}
