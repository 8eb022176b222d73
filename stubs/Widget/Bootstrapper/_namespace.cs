// Stand-in written from the program's callers: namespace Widget.Bootstrapper is used here but not held by this program.

namespace Widget.Bootstrapper
{
}
