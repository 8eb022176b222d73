// Stand-in written from the program's callers: namespace Jackpot.Shared.ViewModels is used here but not held by this program.

namespace Jackpot.Shared.ViewModels
{
}
