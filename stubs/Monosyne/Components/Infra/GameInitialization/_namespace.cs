// Stand-in written from the program's callers: namespace Monosyne.Components.Infra.GameInitialization is used here but not held by this program.

namespace Monosyne.Components.Infra.GameInitialization
{
}
