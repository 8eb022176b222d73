// Stand-in written from the program's callers: namespace Core.Common.Interfaces is used here but not held by this program.

namespace Core.Common.Interfaces
{
}
