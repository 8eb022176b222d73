// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins.CashSlotRespinFeatureModelDto
// is used here but not held by this program: the cash slots' respin feature DTO (model and view): whether the respins start,
// the respins left, whether a random sound plays, and the reels whose counters are updated.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins
{
    public partial class CashSlotRespinFeatureModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public CashSlotRespinFeatureModelDto() { }

        public CashSlotRespinFeatureModelDto(bool isStart, int respinCount, bool isPlayRandomsound, List<int> indexesReelForUpdateCounter)
        {
            IsStart = isStart;
            RespinCount = respinCount;
            IsPlayRandomSound = isPlayRandomsound;
            IndexReelForUpdateCounter = indexesReelForUpdateCounter ?? new List<int>();
        }

        public virtual List<int> IndexReelForUpdateCounter { get; set; } = new List<int>();
        public virtual bool IsPlayRandomSound { get; set; }
        public virtual bool IsStart { get; set; }
        public virtual int RespinCount { get; set; }
    }
}
