using System;
using System.Threading;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Events.Data;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.BonusGame.Registration
{
    /// <summary>
    /// Answers "BRITEVEX.BonusGame"/"StartBonusGameRegistration", the request 125/BonusGame's root controller sends and
    /// waits on before each bonus game it starts (the bus fails a request that nothing answers). No part in the tree
    /// answers it or says what else a start registers, so the start is logged and acknowledged.
    /// </summary>
    public class BonusGameStartRegistrationController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BonusGameStartRegistrationController));

        private readonly IEventBusService _eventBusService;
        private IDisposable _subscription;

        public BonusGameStartRegistrationController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            _subscription = _eventBusService.SubscribeRequest<BonusGameData, UnitSerializable>("BRITEVEX.BonusGame",
                "StartBonusGameRegistration", Register);
        }

        private Task<UnitSerializable> Register(BonusGameData bonusGameData, CancellationTokenSource cancellationTokenSource)
        {
            Log.Info($"Bonus game of type '{bonusGameData.Type}' (guid '{bonusGameData.Guid}', launch mode {bonusGameData.LaunchMode}) is starting");
            return Task.FromResult(UnitSerializable.Nothing);
        }

        protected override void OnDispose()
        {
            _subscription?.Dispose();
        }
    }
}
