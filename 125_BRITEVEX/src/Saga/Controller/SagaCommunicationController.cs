/*
 * Answers "GetSagaDataForJackpot" requests on the "BRITEVEX.Saga" bus, using the stored saga world
 * id as the jackpot instance id. The handler is registered in OnInitialize rather than OnStart,
 * and OnStop does nothing, so it stays active across stop and start. Its single subscription is
 * released in OnDispose.
 */
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Storage;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.Controller
{
    public class SagaCommunicationController : ControllerBase
    {
        private readonly SagaUserStateStorage _sagaUserStateStorage;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        
        private IDisposable _subscription;
        
        public SagaCommunicationController(
            SagaUserStateStorage sagaUserStateStorage,
            IEventBusSubscriber eventBusSubscriber)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _sagaUserStateStorage = sagaUserStateStorage;
        }

        protected override void OnInitialize()
        {
            _subscription = _eventBusSubscriber.SubscribeRequest<UnitSerializable, SagaJackpotData>(
                "BRITEVEX.Saga",
                "GetSagaDataForJackpot",
                HandleSagaJackpotData);
        }

        private Task<SagaJackpotData> HandleSagaJackpotData(UnitSerializable arg1, CancellationTokenSource arg2)
        {
            // The id is read from storage on each request, so answers follow later changes to
            // WorldId.
            return Task.FromResult(new SagaJackpotData
            {
                JackpotInstanceId = _sagaUserStateStorage.WorldId
            });
        }

        protected override void OnStart()
        {
            
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            _subscription.DisposeIfNotNull();
        }
    }
}
