// Stand-in written from the program's callers: namespace Character.Model is used here but not held by this program.

namespace Character.Model
{
}
