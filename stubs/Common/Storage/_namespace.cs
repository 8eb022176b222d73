// Stand-in written from the program's callers: namespace Common.Storage is used here but not held by this program.

namespace Common.Storage
{
}
