// Stand-in written from the program's callers: namespace SM.MachineFacades is used here but not held by this program.

namespace SM.MachineFacades
{
}
