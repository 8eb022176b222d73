// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.BonusPreloaderContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component
{
    public partial class BonusPreloaderContext
    {
        public BonusPreloaderContext() { }
        public virtual int BonusId { get; set; }
        public BonusPreloaderContext(global::BRITEVEX.Machines.Slots.Components.Promotions.IPromotionEnabledProvider arg0, global::BRITEVEX.Machines.Settings.MachinePopupSharingSettings arg1, int arg2) { }
        public BonusPreloaderContext(global::BRITEVEX.Machines.Slots.Components.Promotions.IPromotionEnabledProvider promotionEnabledProvider, global::BRITEVEX.Machines.Settings.MachinePopupSharingSettings machinePopupSharingSettings, int bonusChoosenRoom, bool isRestore) { }
        public virtual bool IsRestore { get; set; }
        public virtual dynamic MachinePopupSharingSettings { get; set; }
    }
}
