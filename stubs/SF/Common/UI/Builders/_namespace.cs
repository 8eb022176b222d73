// Stand-in written from the program's callers: namespace SF.Common.UI.Builders is used here but not held by this program.

namespace SF.Common.UI.Builders
{
}
