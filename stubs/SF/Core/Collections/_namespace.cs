// Stand-in written from the program's callers: namespace SF.Core.Collections is used here but not held by this program.

namespace SF.Core.Collections
{
}
