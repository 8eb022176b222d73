// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Graphics.Views.Popups is used here but not held by this program.

namespace BRITEVEX.Machines.Graphics.Views.Popups
{
}
