// Stand-in written from the program's callers: namespace MAAS.Machines.Bets is used here but not held by this program.

namespace MAAS.Machines.Bets
{
}
