// Stand-in written from the program's callers: namespace CommandCenter is used here but not held by this program.

namespace CommandCenter
{
}
