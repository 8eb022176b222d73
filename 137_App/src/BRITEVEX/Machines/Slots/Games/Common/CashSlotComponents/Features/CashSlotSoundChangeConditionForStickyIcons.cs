// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotSoundChangeConditionForStickyIcons is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotSoundChangeConditionForStickyIcons
    {
        public CashSlotSoundChangeConditionForStickyIcons() { }
        public CashSlotSoundChangeConditionForStickyIcons(dynamic arg0) { }
        public virtual dynamic SoundChangeCondition { get; set; }
    }
}
