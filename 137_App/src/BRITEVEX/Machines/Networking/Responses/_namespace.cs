// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Networking.Responses is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Responses
{
}
