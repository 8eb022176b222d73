// Stand-in written from the program's callers: namespace Shared.Data is used here but not held by this program.

namespace Shared.Data
{
}
