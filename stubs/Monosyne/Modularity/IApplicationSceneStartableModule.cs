// Stand-in for the Monosyne engine's modularity contract: an application module started with the application's scene.
namespace Monosyne.Modularity
{
    public interface IApplicationSceneStartableModule
    {
    }
}
