// Stand-in for the game framework's core module contract, which engine modules declare as a dependency.
namespace SM.TheWheel.Core
{
    public interface ICoreModule
    {
    }
}
