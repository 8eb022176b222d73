// Stand-in written from the program's callers: namespace CompositeTotalBet.Contracts is used here but not held by this program.

namespace CompositeTotalBet.Contracts
{
}
