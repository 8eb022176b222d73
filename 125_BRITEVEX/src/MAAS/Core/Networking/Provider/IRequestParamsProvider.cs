using System;

namespace BRITEVEX.MAAS.Core.Networking.Provider
{
    /// <summary>
    /// Supplies request bodies and tells whether a given pipe was the previous one in the chain.
    /// </summary>
    public interface IRequestParamsProvider
    {
        /// <summary>
        /// Возвращает признак, что указанный пайп был предыдущим.
        /// </summary>
        /// <param name="pipeName">Имя пайпа.</param>
        /// <returns>Признак, что указанный пайп был предыдущим.</returns>
        bool ComparePipe(string pipeName);

        /// <summary>
        /// Возвращает фабрику тела запроса.
        /// </summary>
        /// <returns>Фабрика тела запроса.</returns>
        Func<object> Get();
    }
}
