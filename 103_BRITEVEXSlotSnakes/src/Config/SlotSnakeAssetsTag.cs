/*
 * Tag names for remote asset groups; the board controller requests the SlotSnakes tag and waits on
 * it before building its view.
 */
namespace BRITEVEX.SlotSnakes.Config
{
  public static class SlotSnakeAssetsTag
  {
    public const string SlotSnakes = "slot_snakes";
    public const string SlotSnakesDices = "slot_snakes_dices";
    public const string SlotSnakesTimer = "slot_snakes_timer";
    public const string SlotSnakesRewards = "slot_snakes_rewards";
    public const string SlotSnakesQMSaveTooltip = "slot_snakes_qm_save_tooltip";
  }
}
