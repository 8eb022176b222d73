// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.SeriesStopOrderGameFieldsDto is used here but not held by
// this program: one series of the game fields' stop order: the game fields that stop together (in parallel, each after the parallel
// delay) and the delay after the series.
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto
{
    public class SeriesStopOrderGameFieldsDto
    {
        public SeriesStopOrderGameFieldsDto(int delayGamefieldStop, int delayParallelGamefieldStop, int[] parallelOrderIndexes)
        {
            this.delayGamefieldStop = delayGamefieldStop;
            this.delayParallelGamefieldStop = delayParallelGamefieldStop;
            this.parallelOrderIndexes = parallelOrderIndexes;
        }

        public int delayGamefieldStop { get; set; }

        public int delayParallelGamefieldStop { get; set; }

        public int[] parallelOrderIndexes { get; set; }

        public bool Contains(int index) => IndexOf(index) >= 0;

        public int IndexOf(int index) => Array.IndexOf(parallelOrderIndexes, index);
    }
}
