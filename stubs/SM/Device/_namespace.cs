// Stand-in written from the program's callers: namespace SM.Device is used here but not held by this program.

namespace SM.Device
{
}
