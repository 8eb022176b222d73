// Stand-in written from the program's callers: namespace XBridge is used here but not held by this program.

namespace XBridge
{
}
