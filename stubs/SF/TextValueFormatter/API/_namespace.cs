// Stand-in written from the program's callers: namespace SF.TextValueFormatter.API is used here but not held by this program.

namespace SF.TextValueFormatter.API
{
}
