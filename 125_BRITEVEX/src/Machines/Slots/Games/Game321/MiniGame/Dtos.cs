/*
 * Data the mini-game converters fill: BoxDto holds one pick's outcome, and RestoreDto holds the
 * remaining picks, earlier choices and queued character indexes used to resume a round.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.MiniGame
{
    using System.Collections.Generic;
    using NewMinigameEngine.Core;

    public class BoxDto : DtoBase
    {
        public int SelectedIndex;
        public bool Finished;
        public bool IsBigWin;
        public BoxTypes BoxType;
        public int CharacterIndex;
        public Queue<long> CharacterIndexes;
    }

    public class RestoreDto : DtoBase
    {
        public int Picks;
        public int[] SelectedIndexes;
        public long[] SelectedValues;
        public Queue<long> CharacterIndexes;
    }
}
