// Stand-in written from the program's callers: namespace ReferenceObject is used here but not held by this program.

namespace ReferenceObject
{
}
