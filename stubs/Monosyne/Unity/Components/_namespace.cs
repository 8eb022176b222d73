// Stand-in for the Monosyne.Unity.Components namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace Monosyne.Unity.Components
{
}
