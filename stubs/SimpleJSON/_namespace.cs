// Stand-in written from the program's callers: namespace SimpleJSON is used here but not held by this program.

namespace SimpleJSON
{
}
