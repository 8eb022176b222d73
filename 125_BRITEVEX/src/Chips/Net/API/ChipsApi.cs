/*
 * Fetches chip-related state values from the server behind ServerCommunicator.ChipsCommunicator by
 * POSTing form-encoded requests through the injected request conveyor. Every request carries the
 * session's user and session ids plus a keyData field holding a JSON array of key objects.
 * GetState asks for a fixed set of four per-game keys and lets the conveyor map the reply to
 * ChipsDto. GetData, GetRawDataByNativeName and GetRawData build their key arrays from
 * caller-supplied names through GetRequestFields. The raw variants pass the reply through
 * JsonConverter to get plain dictionaries, ints, doubles and arrays.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Chips.Net.Dto;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Chips.Net.API
{
    public class ChipsApi : IChipsApi
    {
        private readonly IRequestConveyor _requestConveyor;
        /// <summary>
        /// Source of UserId and SessionId; they are read when the request lambdas run, not captured
        /// at construction.
        /// </summary>
        private readonly IGameSession _gameSession;

        public ChipsApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        /// <summary>
        /// Returns an empty ChipsDto without contacting the server when gameId is not an integer
        /// string; otherwise it requests the averageBet_, averageTotalBet_, jackpot_ and
        /// chipsAmount_ keys suffixed with gameId.
        /// </summary>
        public async Task<ChipsDto> GetState(string gameId)
        {
            IServerCommunicator serverCommunicator = ServerCommunicator.ChipsCommunicator;
            
            var rpcAddress = new RpcAddress(serverCommunicator, $"state/valuesByName", RequestPlacement.Body, HttpMethod.POST);

            int id;
            
            try
            {
                // Used to validate gameId and to write it as a bare number in keyData: "42" gives
                // 42, "x42" throws and takes the catch path, and a null string converts to 0
                // without throwing.
                id = System.Convert.ToInt32(gameId);
            }
            catch
            {
                return await Task.FromResult(new ChipsDto());
            }

            // Each key name carries the raw gameId text, while the parsed id goes in as a number;
            // the chipsAmount_ entry uses a machineId field where the other three use gameId.
            // Retry is turned off for this call.
            ChipsDto chipsDto = await _requestConveyor.MakeRequest<ChipsDto>(
                rpcAddress,
                () => new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithField("keyData", $"[{{\"name\": \"averageBet_{gameId}\"," +
                                          $"\"userId\": {_gameSession.UserId}," +
                                          $"\"gameId\": {id}}}," +
                                          $"{{\"name\": \"averageTotalBet_{gameId}\"," +
                                          $"\"userId\": {_gameSession.UserId}," +
                                          $"\"gameId\": {id}}}," +
                                          $"{{\"name\": \"jackpot_{gameId}\"," +
                                          $"\"userId\": {_gameSession.UserId}," +
                                          $"\"gameId\": {id}}}," +
                                          $"{{\"name\": \"chipsAmount_{gameId}\"," +
                                          $"\"userId\": {_gameSession.UserId}," +
                                          $"\"machineId\": {id}}}]")
                    .Fields,
                new RequestExecutionParams(false),
                null, "application/x-www-form-urlencoded");

            return chipsDto;
        }

        /// <summary>
        /// Typed read against state/valuesByName; a machineId of 0 leaves gameId out of every key
        /// object, and makeRetry is handed to RequestExecutionParams.
        /// </summary>
        public async Task<TData> GetData<TData>(string[] keys, int machineId = 0, bool makeRetry = false) where TData : class
        {
            return await GetDataInner<TData>(keys, "state/valuesByName", machineId, makeRetry);
        }

        /// <summary>
        /// Builds keys the same way as GetData but targets state/values and returns the reply as a
        /// converted dictionary.
        /// </summary>
        public async Task<Dictionary<string, object>> GetRawDataByNativeName(string[] keys, int machineId = 0, bool makeRetry = false)
        {
            return await GetRawDataInner(keys, "state/values", machineId, makeRetry);
        }

        /// <summary>
        /// Shortcut for state/valuesByName with no machine id and no retry.
        /// </summary>
        public async Task<Dictionary<string, object>> GetRawData(string[] keys)
        {
            return await GetRawDataInner(keys, "state/valuesByName");
        }

        /// <summary>
        /// Requests the reply as a plain object and then runs it through ConvertFromJson, so nested
        /// JSON objects become dictionaries and integers that fit an int become int. The cast only
        /// succeeds when the top-level reply converts to a dictionary; an array reply converts to
        /// object[] and the cast throws.
        /// </summary>
        private async Task<Dictionary<string, object>> GetRawDataInner(string[] keys, string relativePath, int machineId=0, bool makeRetry=false) 
        {
            IServerCommunicator serverCommunicator = ServerCommunicator.ChipsCommunicator;

            var rpcAddress =
                new RpcAddress(serverCommunicator, relativePath, RequestPlacement.Body, HttpMethod.POST);

            object  chipsData = await _requestConveyor.MakeRequest<object>(
                rpcAddress,
                () => GetRequestFields(keys, machineId),
                new RequestExecutionParams(makeRetry),
                null,"application/x-www-form-urlencoded");

            var jsonConverter = new JsonConverter();
            return (Dictionary<string, object>) jsonConverter.ConvertFromJson(chipsData);
        }
        
        private async Task<TData> GetDataInner<TData>(string[] keys, string relativePath, int machineId=0, bool makeRetry=false) where TData : class
        {
            IServerCommunicator serverCommunicator = ServerCommunicator.ChipsCommunicator;

            var rpcAddress =
                new RpcAddress(serverCommunicator, relativePath, RequestPlacement.Body, HttpMethod.POST);
            
            TData chipsData = await _requestConveyor.MakeRequest<TData>(
                rpcAddress,
                () => GetRequestFields(keys, machineId),
                new RequestExecutionParams(makeRetry),
                null,"application/x-www-form-urlencoded");
            
            return chipsData;
        }

        /// <summary>
        /// Builds one JSON object per key. For example, keys ["a","b"] with UserId 7 and machineId
        /// 0 give [{"name": "a","userId": 7},{"name": "b","userId": 7}], and machineId 12 adds
        /// "gameId": 12 to each. An empty key array gives "[]". Key names are inserted without
        /// escaping, so they must not contain quotes.
        /// </summary>
        private IDictionary<string, object> GetRequestFields(string[] keys, int machineId)
        {
            List<string> serializedKeys = new List<string>();
            foreach (var key in keys)
            {
                serializedKeys.Add(
                    machineId == 0
                        ? $"{{\"name\": \"{key}\"," +
                          $"\"userId\": {_gameSession.UserId}}}"
                        : $"{{\"name\": \"{key}\"," +
                          $"\"userId\": {_gameSession.UserId}," +
                          $"\"gameId\": {machineId}}}");
            }

            var fields = new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField("keyData", "[" + string.Join(",", serializedKeys) + "]")
                .Fields;
            return fields;
        }
    }
}
