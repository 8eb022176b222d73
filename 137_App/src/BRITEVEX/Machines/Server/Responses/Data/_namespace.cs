// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Server.Responses.Data is used here but not held by this program.

namespace BRITEVEX.Machines.Server.Responses.Data
{
}
