// Stand-in written from the program's callers: namespace Model is used here but not held by this program.

namespace Model
{
}
