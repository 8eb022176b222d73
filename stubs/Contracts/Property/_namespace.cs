// Stand-in written from the program's callers: namespace Contracts.Property is used here but not held by this program.

namespace Contracts.Property
{
}
