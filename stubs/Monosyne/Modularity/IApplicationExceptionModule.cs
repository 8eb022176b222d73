// Stand-in for the Monosyne engine's modularity contract: an application module that takes part in exception handling.
namespace Monosyne.Modularity
{
    public interface IApplicationExceptionModule
    {
    }
}
