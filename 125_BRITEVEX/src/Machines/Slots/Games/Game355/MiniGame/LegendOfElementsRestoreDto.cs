/*
 * Restore data that carries the index of the player's earlier pick.
 */
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game355.MiniGame
{
    public class LegendOfElementsRestoreDto : DtoBase
    {
        public int SelectedIndex;
    }
}
