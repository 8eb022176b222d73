// Stand-in for the DynamicConfig.Impl.Model namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace DynamicConfig.Impl.Model
{
}
