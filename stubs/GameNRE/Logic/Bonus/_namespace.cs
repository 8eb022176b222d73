// Stand-in written from the program's callers: namespace GameNRE.Logic.Bonus is used here but not held by this program.

namespace GameNRE.Logic.Bonus
{
}
