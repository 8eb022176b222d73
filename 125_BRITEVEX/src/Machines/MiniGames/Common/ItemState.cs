/*
 * Display states for minigame items; Default is the zero value, and the states do not combine.
 */
namespace BRITEVEX.Machines.MiniGames.Common
{
    public enum ItemState
    {
        Default,
        Static,
        Dim,
        Win,
        Lose
    }
}
