// Stand-in written from the program's callers: namespace SF.Common.Utils.Connectivity is used here but not held by this program.

namespace SF.Common.Utils.Connectivity
{
}
