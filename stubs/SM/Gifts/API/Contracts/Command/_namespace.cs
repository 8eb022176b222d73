// Stand-in written from the program's callers: namespace SM.Gifts.API.Contracts.Command is used here but not held by this program.

namespace SM.Gifts.API.Contracts.Command
{
}
