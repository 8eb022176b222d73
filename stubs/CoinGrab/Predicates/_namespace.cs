// Stand-in written from the program's callers: namespace CoinGrab.Predicates is used here but not held by this program.

namespace CoinGrab.Predicates
{
}
