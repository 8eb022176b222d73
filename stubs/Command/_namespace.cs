// Stand-in written from the program's callers: namespace Command is used here but not held by this program.

namespace Command
{
}
