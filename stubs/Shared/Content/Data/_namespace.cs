// Stand-in written from the program's callers: namespace Shared.Content.Data is used here but not held by this program.

namespace Shared.Content.Data
{
}
