// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.SeriesStopOrderGameFieldsDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto
{
    public partial class SeriesStopOrderGameFieldsDto
    {
        public SeriesStopOrderGameFieldsDto() { }
        public virtual bool Contains(int index) => default;
        public SeriesStopOrderGameFieldsDto(int arg0, int arg1, int[] arg2) { }
        public virtual dynamic delayGamefieldStop { get; set; }
        public virtual int delayParallelGamefieldStop { get; set; }
        public virtual dynamic parallelOrderIndexes { get; set; }
    }
}
