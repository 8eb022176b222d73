// Stand-in written from the program's callers: namespace Trophies.Reward.Service is used here but not held by this program.

namespace Trophies.Reward.Service
{
}
