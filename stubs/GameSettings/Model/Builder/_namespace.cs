// Stand-in written from the program's callers: namespace GameSettings.Model.Builder is used here but not held by this program.

namespace GameSettings.Model.Builder
{
}
