// Stand-in written from the program's callers: namespace Machines.Renvatra.Machines.Games.Game442.Slot.Views.BaseView is used here but not held by this program.

namespace Machines.Renvatra.Machines.Games.Game442.Slot.Views.BaseView
{
}
