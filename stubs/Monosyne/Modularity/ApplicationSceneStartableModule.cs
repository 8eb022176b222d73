// Stand-in for the Monosyne engine's modularity base class: the base of application modules started with the
// application's scene.
namespace Monosyne.Modularity
{
    public abstract class ApplicationSceneStartableModule : IApplicationSceneStartableModule
    {
    }
}
