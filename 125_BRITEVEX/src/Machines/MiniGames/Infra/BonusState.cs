/*
 * Three lifecycle states for a bonus: Open, Closed or Restored.
 */
namespace BRITEVEX.Machines.MiniGames.Infra
{
    public enum BonusState
    {
        Open,
        Closed,
        Restored
    }
}
