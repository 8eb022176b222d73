// Stand-in written from the program's callers: namespace Shared.ApplicationLoading is used here but not held by this program.

namespace Shared.ApplicationLoading
{
}
