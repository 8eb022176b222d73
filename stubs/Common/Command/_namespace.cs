// Stand-in written from the program's callers: namespace Common.Command is used here but not held by this program.

namespace Common.Command
{
}
