using System.Threading.Tasks;
using BRITEVEX.MAAS.Machines.Bets.Model;

namespace BRITEVEX.MAAS.Machines.Bets
{
    /// <summary>
    /// Хранилище данных по used-bet токенам.
    /// </summary>
    public interface IBetTokenStorage
    {
        /// <summary>
        /// Запрашивает обновленные данные по ставкам с сервера.
        /// </summary>
        /// <returns>Задача на получение и сохранение данных.</returns>
        Task UpdateBetValues();

        /// <summary>
        /// Устанавливает данные для ставок.
        /// </summary>
        /// <param name="model">Данные для ставок.</param>
        void SetData(SmartBetsModel model);
    }
}
