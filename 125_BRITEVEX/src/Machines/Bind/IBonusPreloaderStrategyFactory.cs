using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Обеспечивает создание стратегий прелоадера для перехода в бонус.
    /// </summary>
    public interface IBonusPreloaderStrategyFactory
    {
        /// <summary>
        /// Создает стратегию прелоадера.
        /// </summary>
        /// <param name="gameId">Идентификатор bonus-игры.</param>
        /// <param name="bonusPreloaderContext">Контекст бонус-плеера.</param>
        /// <param name="sendStartRequest">Запускать ли игру.</param>
        /// <param name="spinResponse">Ответ от сервера.</param>
        /// <returns>Стратегия прелоадера.</returns>
        IPreloaderStrategy<BonusPreloaderResultBase> CreateStrategy(int gameId, BonusPreloaderContext bonusPreloaderContext, bool sendStartRequest, SpinResponseEx spinResponse);
    }
}
