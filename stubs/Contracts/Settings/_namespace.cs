// Stand-in written from the program's callers: namespace Contracts.Settings is used here but not held by this program.

namespace Contracts.Settings
{
}
