// Stand-in written from the program's callers: namespace Model.Animation is used here but not held by this program.

namespace Model.Animation
{
}
