// Stand-in written from the program's callers: namespace SF.Common.Extension is used here but not held by this program.

namespace SF.Common.Extension
{
}
