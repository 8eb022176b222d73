// Stand-in for the Element namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace Element
{
}
