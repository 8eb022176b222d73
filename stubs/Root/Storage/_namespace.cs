// Stand-in written from the program's callers: namespace Root.Storage is used here but not held by this program.

namespace Root.Storage
{
}
