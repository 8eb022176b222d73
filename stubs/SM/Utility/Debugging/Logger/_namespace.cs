// Stand-in written from the program's callers: namespace SM.Utility.Debugging.Logger is used here but not held by this program.

namespace SM.Utility.Debugging.Logger
{
}
