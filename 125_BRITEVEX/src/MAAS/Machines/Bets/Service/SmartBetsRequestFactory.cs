/*
 * Builds the request fields for smart-bets calls from the session's user id and the machine id
 * taken from the latest slot Initialized event.
 */
using EventBus;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Command;

namespace BRITEVEX.MAAS.Machines.Bets.Service
{
    public class SmartBetsRequestFactory : ISmartBetsRequestFactory
    {
        private readonly IGameSession _gameSession;
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Stays 0 until the first Initialized event arrives on the MachinesActivity channel.
        /// </summary>
        private int GameId;

        public SmartBetsRequestFactory(
            IGameSession gameSession,
            IEventBusService eventBusService)
        {
            _gameSession = gameSession;
            _eventBusService = eventBusService;
            _eventBusService.Subscribe<SlotInitializedParams>("BRITEVEX.Machines:MachinesActivity", "Initialized",
                    UpdateGameId);
        }

        private void UpdateGameId(SlotInitializedParams param)
        {
            GameId = param.GameId;
        }

        public SF.Common.Dal.Model.UniformRequest.UniformRequest Create()
        {
            // GameId is read at call time, so each request carries the most recent machine id.
            return new SF.Common.Dal.Model.UniformRequest.UniformRequest()
                .WithField("userId", _gameSession.UserId)
                .WithField("machineId", GameId);
        }
    }
}
