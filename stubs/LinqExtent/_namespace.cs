// Stand-in written from the program's callers: namespace LinqExtent is used here but not held by this program.

namespace LinqExtent
{
}
