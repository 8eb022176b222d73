// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins.CashSlotRespinFeatureModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins
{
    public partial class CashSlotRespinFeatureModelDto
    {
        public CashSlotRespinFeatureModelDto() { }
        public CashSlotRespinFeatureModelDto(bool isStart, int respinCount, bool isPlayRandomsound, global::System.Collections.Generic.List<int> indexesReelForUpdateCounter) { }
        public virtual dynamic IndexReelForUpdateCounter { get; set; }
        public virtual bool IsPlayRandomSound { get; set; }
        public virtual bool IsStart { get; set; }
        public virtual int RespinCount { get; set; }
    }
}
