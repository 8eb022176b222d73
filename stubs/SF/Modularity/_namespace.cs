// Stand-in for the namespace SF.Modularity: 114's WOSRootPresenter import it and use nothing of it; declared so that the using line compiles.
namespace SF.Modularity
{
}
