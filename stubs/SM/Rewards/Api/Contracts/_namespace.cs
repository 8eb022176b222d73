// Stand-in written from the program's callers: namespace SM.Rewards.Api.Contracts is used here but not held by this program.

namespace SM.Rewards.Api.Contracts
{
}
