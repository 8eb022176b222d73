// Stand-in written from the program's callers: namespace CasinoUtils is used here but not held by this program.

namespace CasinoUtils
{
}
