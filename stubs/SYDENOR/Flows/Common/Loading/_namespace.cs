// Stand-in written from the program's callers: namespace SYDENOR.Flows.Common.Loading is used here but not held by this program.

namespace SYDENOR.Flows.Common.Loading
{
}
