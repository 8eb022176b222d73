/*
 * Win categories for minigame popups, separate from the Networking.Model WinType enum.
 */
namespace BRITEVEX.Machines.MiniGames.Common.Popups
{
    public enum WinType
    {
        None,
        SmallWin,
        BigWin,
        Lose,
        Win,
        Standard,
        MegaWin
    }
}
