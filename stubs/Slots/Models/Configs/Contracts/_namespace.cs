// Stand-in written from the program's callers: namespace Slots.Models.Configs.Contracts is used here but not held by this program.

namespace Slots.Models.Configs.Contracts
{
}
