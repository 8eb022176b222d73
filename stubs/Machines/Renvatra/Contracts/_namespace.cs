// Stand-in written from the program's callers: namespace Machines.Renvatra.Contracts is used here but not held by this program.

namespace Machines.Renvatra.Contracts
{
}
