/*
 * Returns a dynamic asset key as a string.
 */
namespace BRITEVEX.LevelRushRally.Arena.Loading.Interactor
{
    public interface ILevelRushRallyArenaLoadingInteractor
    {
        string GetDynamicAssetKey();
    }
}
