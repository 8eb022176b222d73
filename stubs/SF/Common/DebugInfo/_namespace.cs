// Stand-in written from the program's callers: namespace SF.Common.DebugInfo is used here but not held by this program.

namespace SF.Common.DebugInfo
{
}
