// Stand-in written from the program's callers: namespace MultiEngine.DataStructures is used here but not held by this program.

namespace MultiEngine.DataStructures
{
}
