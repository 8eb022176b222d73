// Stand-in written from the program's callers: namespace Shared.Deeplinking is used here but not held by this program.

namespace Shared.Deeplinking
{
}
