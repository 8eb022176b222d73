// Stand-in written from the program's callers: namespace SM.Softlaunch is used here but not held by this program.

namespace SM.Softlaunch
{
}
