using System.Threading.Tasks;
using BRITEVEX.MAAS.Machines.Bets.Model;

namespace BRITEVEX.MAAS.Machines.Bets.Service
{
    /// <summary>
    /// Сервис загрузки данных с сервера.
    /// </summary>
    public interface ISmartBetsServiceApi
    {
        /// <summary>
        /// Получает обновленные данные с сервера.
        /// </summary>
        /// <returns>Задачу на получение данных с сервера.</returns>
        Task<SmartBetsServiceResponseModel> GetUpdatedBets();
    }
}
