// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CashSlotSoundChangeConditionForStickyIcons is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CashSlotSoundChangeConditionForStickyIcons
    {
        public CashSlotSoundChangeConditionForStickyIcons() { }
        public CashSlotSoundChangeConditionForStickyIcons(int arg0) { }
        public virtual global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, bool> SoundChangeCondition { get; set; }
    }
}
