// Stand-in written from the program's callers: namespace GameNRE.Logic.Bonus.EnchantedOz.FreeSpinsModule is used here but not held by this program.

namespace GameNRE.Logic.Bonus.EnchantedOz.FreeSpinsModule
{
}
