// Stand-in written from the program's callers: namespace SF.Common.Util.Threading is used here but not held by this program.

namespace SF.Common.Util.Threading
{
}
