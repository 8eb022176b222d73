// Stand-in written from the program's callers: namespace Machines.Networking.Interfaces is used here but not held by this program.

namespace Machines.Networking.Interfaces
{
}
