// Stand-in written from the program's callers: namespace Entity is used here but not held by this program.

namespace Entity
{
}
