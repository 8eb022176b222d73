// Stand-in written from the program's callers: namespace Monosyne.Core.Kernel.Container.Autofac is used here but not held by this program.

namespace Monosyne.Core.Kernel.Container.Autofac
{
}
