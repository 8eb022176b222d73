// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound.CashSlotRespinBackgroundSoundFeatureActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound
{
    public partial class CashSlotRespinBackgroundSoundFeatureActionSource
    {
    }
}
