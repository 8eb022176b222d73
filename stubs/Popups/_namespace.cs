// Stand-in written from the program's callers: namespace Popups is used here but not held by this program.

namespace Popups
{
}
