// Stand-in written from the program's callers: namespace Rewards is used here but not held by this program.

namespace Rewards
{
}
