// Stand-in written from the program's callers: namespace SF.Common.Content is used here but not held by this program.

namespace SF.Common.Content
{
}
