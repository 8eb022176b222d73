// Stand-in written from the program's callers: namespace ContentSystem.Animation.Exec.Show is used here but not held by this program.

namespace ContentSystem.Animation.Exec.Show
{
}
