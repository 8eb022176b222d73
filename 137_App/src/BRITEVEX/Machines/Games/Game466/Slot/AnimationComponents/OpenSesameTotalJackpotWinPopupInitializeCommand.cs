// Written from the program's callers: BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameTotalJackpotWinPopupInitializeCommand is
// used here but not held by this program: machine 466's total jackpot win popup (one scene), initialized as the default popup command does.
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using SF.Common.UI;

namespace BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents
{
    public class OpenSesameTotalJackpotWinPopupInitializeCommand<T> : DefaultShowPopupInitializeCommand<T>
        where T : PopupV3<Monosyne.Unit>, IStartable, IShareable
    {
    }
}
