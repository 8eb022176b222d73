namespace BRITEVEX.MAAS.Core.Migration
{
    /// <summary>
    /// Gives access to a game's API by type.
    /// </summary>
    public interface IGameApiProvider
    {
        /// <summary>
        /// Возвращает API игры.
        /// </summary>
        /// <typeparam name="T">API игры.</typeparam>
        /// <returns>API игры.</returns>
        T GetApi<T>();
    }
}
