// Stand-in written from the program's callers: namespace Core.Functional.LinqExtentions is used here but not held by this program.

namespace Core.Functional.LinqExtentions
{
}
