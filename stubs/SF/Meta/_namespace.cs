// Stand-in written from the program's callers: namespace SF.Meta is used here but not held by this program.

namespace SF.Meta
{
}
