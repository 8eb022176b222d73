// Stand-in written from the program's callers: namespace BRITEVEX.MAAS.Events.Events.BalanceEvents is used here but not held by this program.

namespace BRITEVEX.MAAS.Events.Events.BalanceEvents
{
}
