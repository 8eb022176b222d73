// Stand-in written from the program's callers: namespace Widgets.API is used here but not held by this program.

namespace Widgets.API
{
}
