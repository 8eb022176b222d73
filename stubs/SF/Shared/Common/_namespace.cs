// Stand-in written from the program's callers: namespace SF.Shared.Common is used here but not held by this program.

namespace SF.Shared.Common
{
}
