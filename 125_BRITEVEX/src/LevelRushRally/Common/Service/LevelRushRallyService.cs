/*
 * Calls the level rush service through four RPC endpoints that share one server communicator:
 * reading the active challenge, starting the next milestone, grab-and-go and keep-spinning. Every
 * request sends only the session id and user id taken from the game session. A local function
 * builds these fields, and the request conveyor calls it through a delegate. The two challenge
 * calls return a LevelRushRallyChallengeDto and let failures reach the caller. GrabAndGo and
 * KeepSpinning discard the response and turn any exception into false. The RPC addresses are set
 * in the constructor and never change afterwards.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Payload;
using ApiCommunication.Network;
using Core.Utils;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.LevelRushRally.Common.Service.Dto;

namespace BRITEVEX.LevelRushRally.Common.Service
{
    public class LevelRushRallyService : ILevelRushRallyService
    {
        /// <summary>
        /// Performs every request, while the RPC address passed with each one decides its path,
        /// placement and HTTP method.
        /// </summary>
        private readonly IRequestConveyor _requestConveyor;
        
        private readonly RpcAddress _activeChallengeRpc;
        
        private readonly RpcAddress _startMilestoneRpc;
        
        /// <summary>
        /// Read each time a request's fields are built, so the ids sent are the session's values at
        /// that moment.
        /// </summary>
        private readonly IGameSession _gameSession;
        
        private readonly IExecutionStrategies _executionStrategies;
        
        private readonly RpcAddress _keepSpinningRpc;

        private readonly RpcAddress _grabAndGoRpc;

        public LevelRushRallyService(
            IServerCommunicatorBuilder communicatorBuilder, 
            IRequestConveyor requestConveyor, 
            IGameSession gameSession,
            IExecutionStrategies executionStrategies)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _executionStrategies = executionStrategies;
            
            // All four addresses share this communicator, built from the given string and
            // ServerCommunicatorType.Mockup.
            var serverCommunicator = communicatorBuilder.Build("stage_data:level_rush_service_path", ServerCommunicatorType.Mockup);

            // A GET whose session fields are placed in the query.
            _activeChallengeRpc = new RpcAddress(serverCommunicator,
                "v2/challenge",
                Core.Http.RequestPlacement.Query,
                Core.Http.HttpMethod.Get);

            // Unlike the challenge read, this is a POST, yet its fields are still placed in the
            // query.
            _startMilestoneRpc = new RpcAddress(serverCommunicator,
                "v2/start-next-milestone",
                Core.Http.RequestPlacement.Query,
                Core.Http.HttpMethod.Post
            );

            // keepSpinning and grabAndGo are POSTs that carry their fields in the body.
            _keepSpinningRpc = new RpcAddress(serverCommunicator, 
                "v2/keepSpinning", 
                Core.Http.RequestPlacement.Body, 
                Core.Http.HttpMethod.Post);
            
            _grabAndGoRpc = new RpcAddress(serverCommunicator, 
                "v2/grabAndGo", 
                Core.Http.RequestPlacement.Body, 
                Core.Http.HttpMethod.Post);           
        }

        /// <summary>
        /// Wraps the conveyor call in Exec.AsyncBlock and awaits the built task, unlike
        /// StartNextMilestone, which awaits the conveyor directly. Any failure reaches the caller
        /// as an exception.
        /// </summary>
        public async Task<LevelRushRallyChallengeDto> GetActiveChallenge() 
        {
            // A local function, so the session and user ids are read only when the conveyor
            // invokes it.
            object request()
            {                
                var uniformRequest = new UniformRequest()
                        .WithSessionIdUnderscore(_gameSession.SessionId)
                        .WithUserIdUnderscore(_gameSession.UserId);

                return uniformRequest.Fields;
            }

            // All four requests declare a form-urlencoded content type, including the two whose
            // fields go in the body.
            var task = Exec.AsyncBlock<LevelRushRallyChallengeDto>(() => 
                _requestConveyor.MakeRequest<LevelRushRallyChallengeDto>(
                    _activeChallengeRpc, 
                    request, new RequestExecutionParams(true),
                    contentType: "application/x-www-form-urlencoded"));
            
            return await task.Build();
        }
        
        /// <summary>
        /// Asks the server to start the next milestone and returns the challenge as it comes back.
        /// There is no try/catch, so a failed request throws to the caller.
        /// </summary>
        public async Task<LevelRushRallyChallengeDto> StartNextMilestone() 
        {
            object request()
            {
                var uniformRequest = new UniformRequest()
                        .WithSessionIdUnderscore(_gameSession.SessionId)
                        .WithUserIdUnderscore(_gameSession.UserId);

                return uniformRequest.Fields;
            }
            
            return await _requestConveyor.MakeRequest<LevelRushRallyChallengeDto>(
                _startMilestoneRpc, 
                request,
                new RequestExecutionParams(true),    
                contentType: "application/x-www-form-urlencoded");
        }                

        public async Task<bool> GrabAndGo()
        {
            object request()
            {
                var uniformRequest = new UniformRequest()
                        .WithSessionIdUnderscore(_gameSession.SessionId)
                        .WithUserIdUnderscore(_gameSession.UserId);

                return uniformRequest.Fields;
            }

            // Any failure is caught and reported as false, so callers can tell a failed request
            // from a successful one.
            try
            {
                // The response is read as object and discarded, because only whether the call
                // completed matters.
                await _requestConveyor.MakeRequest<object>(_grabAndGoRpc, 
                    request, 
                    new RequestExecutionParams(true),
                    contentType: "application/x-www-form-urlencoded");
            }
            catch
            {
                return false;
            }
         
            return true;
        }

        public async Task<bool> KeepSpinning()
        {
            object request()
            {
                var uniformRequest = new UniformRequest()
                        .WithSessionIdUnderscore(_gameSession.SessionId)
                        .WithUserIdUnderscore(_gameSession.UserId);

                return uniformRequest.Fields;
            }
            
            // Errors are reported as false in the same way as GrabAndGo, so the interactor refreshes
            // the challenge only after a successful request.
            try
            {
                // As in GrabAndGo, the response is not used.
                await _requestConveyor.MakeRequest<object>(_keepSpinningRpc, 
                    request, 
                    new RequestExecutionParams(true),
                    contentType: "application/x-www-form-urlencoded");
            }
            catch
            {
                return false;
            }
         
            return true;
        }
    }
}
