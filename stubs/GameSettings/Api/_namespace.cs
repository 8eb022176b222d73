// Stand-in written from the program's callers: namespace GameSettings.Api is used here but not held by this program.

namespace GameSettings.Api
{
}
