// Stand-in written from the program's callers: namespace SF.Common.View.V3 is used here but not held by this program.

namespace SF.Common.View.V3
{
}
