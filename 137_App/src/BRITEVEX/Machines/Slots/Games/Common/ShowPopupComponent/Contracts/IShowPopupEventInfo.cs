// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts
{
    public partial interface IShowPopupEventInfo
    {
    }
}
