// Stand-in written from the program's callers: namespace SmPersonalJackpots is used here but not held by this program.

namespace SmPersonalJackpots
{
}
