// Stand-in written from the program's callers: namespace SF.View is used here but not held by this program.

namespace SF.View
{
}
