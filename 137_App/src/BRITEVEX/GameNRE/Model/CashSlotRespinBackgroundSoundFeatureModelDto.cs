// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CashSlotRespinBackgroundSoundFeatureModelDto is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CashSlotRespinBackgroundSoundFeatureModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public CashSlotRespinBackgroundSoundFeatureModelDto() { }
        public CashSlotRespinBackgroundSoundFeatureModelDto(bool isRespinStart, dynamic previousSoundToReplace, dynamic newSound, bool isRespinFinished, bool wasFreeSpin) { }
    }
}
