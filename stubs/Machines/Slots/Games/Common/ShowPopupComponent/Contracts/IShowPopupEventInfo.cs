// Stand-in written from the program's callers: Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo is used here but not held by this program.

namespace Machines.Slots.Games.Common.ShowPopupComponent.Contracts
{
    public partial interface IShowPopupEventInfo
    {
    }
}
