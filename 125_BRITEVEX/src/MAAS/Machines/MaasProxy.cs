/*
 * Drives one game session against the MAAS router. The first call sends the start game request
 * through IMaasGameApi and sets everything else up. Later calls advance PipeRoutingService, which
 * leaves its response in MaasResponseHolder's queue, and MaasToNreResponseConverter turns that
 * response into the client model. Each start game or spin request is bracketed by event bus
 * messages on "BRITEVEX.Machines": one before sending, then either a received or a failed message.
 * GetStartGameResponseEx must run before GetSpinResponseEx or UpdateMaasRoute, because it records
 * the game id, stores smart-bets data, sets the first route and initializes the converter.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Core;
using EventBus;
using EventBus.Serializable;
using JsonParser.Implementation;
using Linq.Extras;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.API;
using BRITEVEX.MAAS.Core.Networking.Dto;
using BRITEVEX.MAAS.Core.Pipe;
using BRITEVEX.MAAS.Machines.Adapter;
using BRITEVEX.MAAS.Machines.Bets;
using BRITEVEX.MAAS.Machines.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines
{
    public class MaasProxy : IDisposable
    {
        private readonly PipeRoutingService _pipeRoutingService;
        private readonly MaasResponseHolder _maasResponseHolder;
        private readonly MaasToNreResponseConverter _maasToNreResponseConverter;
        private readonly IMaasGameApi _gameApi;
        private readonly IBetTokenStorage _betTokenStorage;
        private readonly IProtocolGameApiSource _protocolGameApiSource;
        private readonly IEventBusService _eventBusService;
        
        /// <summary>
        /// Set in SendStartGameRequest and used as MachineId in the spin events; it is 0 until a
        /// start game request has been attempted.
        /// </summary>
        private int _gameId;

        public MaasProxy(PipeRoutingService pipeRoutingService,  
            MaasResponseHolder maasResponseHolder, 
            MaasToNreResponseConverter maasToNreResponseConverter,
            IMaasGameApi gameApi, IBetTokenStorage betTokenStorage, 
            IProtocolGameApiSource protocolGameApiSource,
            IEventBusService eventBusService)
        {
            _pipeRoutingService = pipeRoutingService;
            _maasResponseHolder = maasResponseHolder;
            _maasToNreResponseConverter = maasToNreResponseConverter;
            _gameApi = gameApi;
            _betTokenStorage = betTokenStorage;
            _protocolGameApiSource = protocolGameApiSource;
            _eventBusService = eventBusService;
        }

        /// <summary>
        /// Advances the route for an external game and drops the queued response without converting
        /// it.
        /// </summary>
        public async Task NextPipeAfterExternalGame()
        {
            await _pipeRoutingService.NextPipe();
            _maasResponseHolder.Response.Dequeue();
        }

        public async Task<StartGameResponseEx> GetStartGameResponseEx(int gameId)
        {
            // The request is a delegate, so a fresh requestGUID is made each time it is invoked.
            // It returns the UniformRequest itself, while the request params providers return its
            // Fields.
            Func<object> request = () => new UniformRequest()
                .WithField("originId", _protocolGameApiSource.GetOriginId())
                .WithField("requestGUID", Guid.NewGuid().ToString());
            
            var maasResponse = await SendStartGameRequest(gameId, request);

            // This runs outside the try block, so a failure while reading the smart-bets data is
            // not wrapped in NoResponseException.
            _betTokenStorage.SetData(maasResponse.SmartBetsServiceData.ToObject<Bets.Model.SmartBetsModel>());

            try
            {
                // The first pipe is the route.next value inside MaasServiceData. A missing token
                // or a failed conversion falls into the catch below.
                _pipeRoutingService.Initialize(
                    JsonObject.FromObject(maasResponse.MaasServiceData).SelectToken("route.next").ToObject<string>());
                // Init must run before ToStartGameNre because it creates the adapters that the
                // conversion uses.
                _maasToNreResponseConverter.Init(gameId);
                
                return _maasToNreResponseConverter.ToStartGameNre(maasResponse);
            }
            catch (Exception e)
            {
                // Pauses an attached debugger before the exception is thrown; without a debugger
                // the code goes straight to the throw.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                // The caught exception is kept as the inner exception.
                throw new NoResponseException($"Response is empty or structure is not correct",e);
            }
        }

        /// <summary>
        /// Only NoResponseException and ApiResponseException publish SpinRequestFailed before being
        /// rethrown with their stack intact. Any other exception escapes with no failure event, and
        /// SpinResponseReceived is published only on success.
        /// </summary>
        private async Task SendSpinRequest()
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "SpinRequestIsAboutToBeSent", new SpinRequestIsAboutToBeSentParams{ MachineId = _gameId});

            try
            {
                // Because of ConfigureAwait(false), the success event may be published away from
                // the caller's synchronization context.
                await _pipeRoutingService.NextPipe().ConfigureAwait(false);
            }
            catch (NoResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "SpinRequestFailed", new SpinResponseReceivedParams {MachineId = _gameId});
                throw;
            }
            catch (ApiResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "SpinRequestFailed", new SpinResponseReceivedParams {MachineId = _gameId});
                throw;
            }
            
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "SpinResponseReceived", new SpinResponseReceivedParams {MachineId = _gameId});
        }
        
        /// <summary>
        /// Uses the same event bracketing as SendSpinRequest, but reports start game events with
        /// the given gameTypeId.
        /// </summary>
        private async Task<RouterResponseDto> SendStartGameRequest(int gameTypeId, Func<object> request)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "StartGameRequestIsAboutToBeSent", new StartGameRequestIsAboutToBeSentParams{MachineId = gameTypeId});
            RouterResponseDto maasResponse;
            try
            {
                // The id is stored before the call, so it keeps the new value even when the
                // request fails.
                _gameId = gameTypeId;
                maasResponse = await _gameApi.StartGame(gameTypeId, request).ConfigureAwait(false);
            }
            catch (NoResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "StartGameRequestFailed", new StartGameResponseReceivedParams {MachineId = gameTypeId});
                throw;
            }
            catch (ApiResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "StartGameRequestFailed", new StartGameResponseReceivedParams {MachineId = gameTypeId});
                throw;
            }
            
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "StartGameResponseReceived", new StartGameResponseReceivedParams {MachineId = gameTypeId});
            return maasResponse;
        }

        /// <summary>
        /// After the pipe runs, exactly one response is expected in the queue. If any remain after
        /// the first is taken, the spin is rejected with NoResponseException. Conversion errors are
        /// rewrapped with the original exception as the inner exception.
        /// </summary>
        public async Task<SpinResponseEx> GetSpinResponseEx()
        {
            await SendSpinRequest();
            
            var maasResponse = _maasResponseHolder.Response.Dequeue();
            if (!_maasResponseHolder.Response.IsNullOrEmpty())
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                throw new NoResponseException($"Queue of maas pipe responses is not empty");
            }
            
            try
            {
                return _maasToNreResponseConverter.ToSpinNre(maasResponse);
            }
            catch (Exception e)
            {
                // The caught exception is kept as the inner exception.
                throw new NoResponseException($"Response is empty or structure is not correct",e);
            }
        }

        /// <summary>
        /// Forces the next pipe to path, runs it, and takes its single response. The next pipe is
        /// then set from that response's route.next, and the response is merged into
        /// currentResponse in place. Errors while reading route.next or merging are not wrapped.
        /// </summary>
        public async Task UpdateMaasRoute(SpinResponseEx currentResponse, string path = "route")
        {
            _pipeRoutingService.SetNextPipe(path);
            
            await _pipeRoutingService.NextPipe();

            var maasResponse = _maasResponseHolder.Response.Dequeue();
            if (!_maasResponseHolder.Response.IsNullOrEmpty())
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                throw new NoResponseException($"Queue of maas pipe responses is not empty");
            }
            
            string nextPipeName = maasResponse.SelectToken("route.next").ToObject<string>();
            
            _pipeRoutingService.SetNextPipe(nextPipeName);
            _maasToNreResponseConverter.UpdateResponseByMaas(maasResponse, currentResponse);
        }

        /// <summary>
        /// Only changes which pipe runs next; nothing is sent until NextPipe is called.
        /// </summary>
        public void SetRoute(string route)
        {
            _pipeRoutingService.SetNextPipe(route);
        }

        /// <summary>
        /// Does nothing; the injected services are not released here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
