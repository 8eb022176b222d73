// Stand-in written from the program's callers: namespace Models is used here but not held by this program.

namespace Models
{
}
