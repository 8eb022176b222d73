// Stand-in written from the program's callers: namespace XBridge.Api is used here but not held by this program.

namespace XBridge.Api
{
}
