// Stand-in written from the program's callers: namespace GameSettings.Model.Response is used here but not held by this program.

namespace GameSettings.Model.Response
{
}
