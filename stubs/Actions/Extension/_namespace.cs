// Stand-in written from the program's callers: namespace Actions.Extension is used here but not held by this program.

namespace Actions.Extension
{
}
