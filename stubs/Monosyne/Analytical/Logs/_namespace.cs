// Stand-in written from the program's callers: namespace Monosyne.Analytical.Logs is used here but not held by this program.

namespace Monosyne.Analytical.Logs
{
}
