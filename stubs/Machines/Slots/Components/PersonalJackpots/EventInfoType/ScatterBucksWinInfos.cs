// Stand-in written from the program's callers: Machines.Slots.Components.PersonalJackpots.EventInfoType.ScatterBucksWinInfos is used here but not held by this program.

namespace Machines.Slots.Components.PersonalJackpots.EventInfoType
{
    public partial class ScatterBucksWinInfos
    {
    }
}
