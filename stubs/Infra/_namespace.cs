// Stand-in written from the program's callers: namespace Infra is used here but not held by this program.

namespace Infra
{
}
