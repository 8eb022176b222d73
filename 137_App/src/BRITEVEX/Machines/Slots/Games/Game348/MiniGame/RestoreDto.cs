using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game348.MiniGame
{
    /// <summary>
    /// A restored Game348 signs round (SignsRound.ProcessRestore): the multiplier reached, the signs picked (their
    /// indexes, beside the icons they showed).
    /// </summary>
    public class RestoreDto : DtoBase
    {
        public int Multiplier;

        public int[] SelectedIndexes;
    }
}
