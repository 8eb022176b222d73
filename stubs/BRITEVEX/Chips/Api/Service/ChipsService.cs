// Stand-in for the chips service of 125 (BRITEVEX.Chips.Service.ChipsService, with its ChipsApi and JsonConverter),
// which is not in the build yet; drop it when 125 comes in. One per signed-in session: the counters are read from the
// chips service (stage_data:chips_service_path), POST state/values with the session's userId and sessionId and the
// keys as keyData ([{"name":key,"userId":..,"gameId":machineId}], gameId left out for machine 0); the answer is an
// object of counters by name. A failed read gives Data null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Contracts.Session;
using Core.Http;
using Newtonsoft.Json.Linq;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using XLog;

namespace BRITEVEX.Chips.Api.Service
{
    public class ChipsService : IChipsService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ChipsService));

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public ChipsService(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public async Task<ChipsRawDataDto> GetRawDataByNativeName(string[] keys, int machineId = 0, bool makeRetry = false)
        {
            try
            {
                var answer = await _requestConveyor.MakeRequest<JObject>(
                    new RpcAddress(ServerCommunicator.ChipsCommunicator, "state/values", RequestPlacement.Body, HttpMethod.POST),
                    () => Fields(keys, machineId), new RequestExecutionParams(makeRetry),
                    null, "application/x-www-form-urlencoded");
                return new ChipsRawDataDto { Data = answer == null ? null : (Dictionary<string, object>)Convert(answer) };
            }
            catch (Exception e)
            {
                Log.Warn($"Chips {string.Join(",", keys)} not read: {e.Message}");
                return new ChipsRawDataDto();
            }
        }

        private IDictionary<string, object> Fields(string[] keys, int machineId)
        {
            var keyData = new JArray(keys.Select(key =>
            {
                var item = new JObject { ["name"] = key, ["userId"] = _gameSession.UserId };
                if (machineId != 0)
                    item["gameId"] = machineId;
                return item;
            }));
            return new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField("keyData", keyData.ToString(Newtonsoft.Json.Formatting.None))
                .Fields;
        }

        /// <summary>Whole numbers that fit an int become ints, other numbers doubles.</summary>
        private static object Convert(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JTokenType.Array:
                    return token.Select(Convert).ToArray();
                case JTokenType.Integer:
                    var value = token.Value<long>();
                    return value >= int.MinValue && value <= int.MaxValue ? (object)(int)value : (double)value;
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Null:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }

    public class ChipsServiceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ChipsService>().As<IChipsService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
