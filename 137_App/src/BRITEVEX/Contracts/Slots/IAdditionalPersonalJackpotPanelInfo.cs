// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.IAdditionalPersonalJackpotPanelInfo is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial interface IAdditionalPersonalJackpotPanelInfo
    {
    }
}
