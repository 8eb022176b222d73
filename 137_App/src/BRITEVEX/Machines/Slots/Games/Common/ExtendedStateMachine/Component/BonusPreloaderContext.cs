// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.BonusPreloaderContext is used here but not held by this program.
// What the slot hands its bonus game's preloader: the bonus the spin chose (its room), whether it is restored, and the
// machine's popup sharing settings the game's popups read and store.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component
{
    public partial class BonusPreloaderContext
    {
        public BonusPreloaderContext() { }
        public virtual int BonusId { get; set; }
        public BonusPreloaderContext(global::BRITEVEX.Machines.Slots.Components.Promotions.IPromotionEnabledProvider arg0, global::BRITEVEX.Machines.Settings.MachinePopupSharingSettings arg1, int arg2)
            : this(arg0, arg1, arg2, false) { }
        public BonusPreloaderContext(global::BRITEVEX.Machines.Slots.Components.Promotions.IPromotionEnabledProvider promotionEnabledProvider, global::BRITEVEX.Machines.Settings.MachinePopupSharingSettings machinePopupSharingSettings, int bonusChoosenRoom, bool isRestore)
        {
            MachinePopupSharingSettings = machinePopupSharingSettings;
            BonusId = bonusChoosenRoom;
            IsRestore = isRestore;
        }
        public virtual bool IsRestore { get; set; }
        public virtual dynamic MachinePopupSharingSettings { get; set; }
    }
}
