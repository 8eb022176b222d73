// Stand-in written from the program's callers: namespace BRITEVEX.Collections.Rewards.Api.Model is used here but not held by this program.

namespace BRITEVEX.Collections.Rewards.Api.Model
{
}
