// Stand-in written from the program's callers: namespace Storage is used here but not held by this program.

namespace Storage
{
}
