/*
 * Carries the room service, change-floor tooltip presenter and machines view that
 * SlotMachinesController reads in its constructor. The fields are readonly and set once here, and
 * the NotNull attributes are JetBrains annotations that add no runtime check.
 */
using JetBrains.Annotations;
using BRITEVEX.SocialLift.Room.View.Contract;
using BRITEVEX.SocialLift.Room.View.Presenter;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Room.SlotMachine.Controller
{
    public class SlotMachinesControllerParameters
    {
        public readonly ISocialLiftRoomService RoomService;
        public readonly ISocialLiftChangeFloorTooltipPresenter ChangeFloorTooltipPresenter;
        public readonly ISocialLiftMachinesView MachinesView;

        public SlotMachinesControllerParameters([NotNull] ISocialLiftRoomService roomService,
            [NotNull] ISocialLiftChangeFloorTooltipPresenter changeFloorTooltipPresenter,
            [NotNull] ISocialLiftMachinesView machinesView)
        {
            // The fields are assigned in a different order from the parameters; the order has no
            // effect because each field is independent.
            ChangeFloorTooltipPresenter = changeFloorTooltipPresenter;
            MachinesView = machinesView;
            RoomService = roomService;
        }
    }
}
