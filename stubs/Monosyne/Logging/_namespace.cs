// Stand-in written from the program's callers: namespace Monosyne.Logging is used here but not held by this program.

namespace Monosyne.Logging
{
}
