using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.MAAS.Machines.Bets.Service
{
    /// <summary>
    /// Фабрика запросов серверного API.
    /// </summary>
    public interface ISmartBetsRequestFactory
    {
        /// <summary>
        /// Создает универсальный запрос с заполненными общими параметрами.
        /// </summary>
        /// <returns>Возвращает универсальный запрос с заполненными общими параметрами.</returns>
        UniformRequest Create();
    }
}
