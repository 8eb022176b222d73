// Stand-in written from the program's callers: namespace Trophies.Widget.Bootstrapper is used here but not held by this program.

namespace Trophies.Widget.Bootstrapper
{
}
