// Stand-in written from the program's callers: namespace SM.Autofac.Containers.Slot is used here but not held by this program.

namespace SM.Autofac.Containers.Slot
{
}
