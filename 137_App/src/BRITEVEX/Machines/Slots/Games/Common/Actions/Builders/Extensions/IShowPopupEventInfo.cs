// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.Extensions.IShowPopupEventInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.Extensions
{
    public partial interface IShowPopupEventInfo
    {
    }
}
