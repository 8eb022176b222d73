// Stand-in written from the program's callers: namespace SM.MultiplierBonus is used here but not held by this program.

namespace SM.MultiplierBonus
{
}
