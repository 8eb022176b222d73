// Stand-in written from the program's callers: namespace API.Games is used here but not held by this program.

namespace API.Games
{
}
