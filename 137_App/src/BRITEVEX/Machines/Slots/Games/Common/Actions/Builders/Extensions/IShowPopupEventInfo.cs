// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.Extensions.IShowPopupEventInfo is used here but not held by this program:
// the popup-event info under the name machine 520's popup files import; it is the popup component's event info.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.Extensions
{
    public partial interface IShowPopupEventInfo : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo
    {
    }
}
