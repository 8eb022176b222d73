// Stand-in written from the program's callers: namespace Common.Cache is used here but not held by this program.

namespace Common.Cache
{
}
