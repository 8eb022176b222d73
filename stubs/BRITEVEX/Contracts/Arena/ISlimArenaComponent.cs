// Stand-in for the framework's slim arena component contract (BRITEVEX.Contracts.Arena.ISlimArenaComponent): an arena
// component (its stub and its feature's component are registered as both).
namespace BRITEVEX.Contracts.Arena
{
    public interface ISlimArenaComponent : IArenaComponent
    {
    }
}
