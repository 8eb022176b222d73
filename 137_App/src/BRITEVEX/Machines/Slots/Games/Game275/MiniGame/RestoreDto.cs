using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game275.MiniGame
{
    /// <summary>
    /// A restored Game275 bonus (RestoreConverter): which round it stood in, the picks left, the room last chosen and
    /// the icons the player had picked.
    /// </summary>
    public class RestoreDto : DtoBase
    {
        public RoundType RoundType;

        public int Picks;

        public int LastSelection;

        public long[] UserSelections;
    }
}
