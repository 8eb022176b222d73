// Stand-in for the Cached.Unity namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace Cached.Unity
{
}
