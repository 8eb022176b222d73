/*
 * Wraps the hidden-object server calls. Each call is a static RpcAddress naming the service, the
 * path, where the payload goes and the HTTP method. Reads are GETs with their fields in the query,
 * and actions are POSTs with their fields in the body. Every request carries the session's user
 * and session ids, built through a factory that the conveyor invokes. Callers get the parsed DTO,
 * or a plain Task where the answer is not exposed.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using BRITEVEX.HiddenObject.Api.Dto;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.HiddenObject.Api
{
    /// <summary>
    /// The hidden-object server calls: the machine's items to collect from the triggers service
    /// (stage_data:hidden_object_triggers_path), the story and its rounds from the game service
    /// (stage_data:hidden_object_game_path), each with the session's ids. The paths are not in the tree and were named to fit.
    /// </summary>
    public class HiddenObjectApi : IHiddenObjectApi
    {
        private static readonly RpcAddress FeatureStateRpc = Get(ServerCommunicator.HiddenObjectGame, "state");
        /// <summary>
        /// This is the one address on the triggers service; every other address targets the game
        /// service.
        /// </summary>
        private static readonly RpcAddress MachineProgressRpc = Get(ServerCommunicator.HiddenObjectTriggers, "progress");
        private static readonly RpcAddress RoundStateRpc = Get(ServerCommunicator.HiddenObjectGame, "round");
        private static readonly RpcAddress StartRoundRpc = Post("round/start");
        private static readonly RpcAddress StoryRpc = Get(ServerCommunicator.HiddenObjectGame, "story");
        private static readonly RpcAddress StoryInfoRpc = Get(ServerCommunicator.HiddenObjectGame, "story/info");
        private static readonly RpcAddress FindItemRpc = Post("round/item");
        private static readonly RpcAddress FinishRpc = Post("round/finish");
        private static readonly RpcAddress UseHintRpc = Post("round/hint");
        /// <summary>
        /// The "timeIsUp" path serves PauseGame, which returns the pause offer. PauseRpc below
        /// serves PauseMinigame, which returns nothing.
        /// </summary>
        private static readonly RpcAddress PauseGameRpc = Post("round/timeIsUp");
        private static readonly RpcAddress UseBoosterRpc = Post("round/booster");
        private static readonly RpcAddress PauseRpc = Post("round/pause");
        private static readonly RpcAddress UnpauseRpc = Post("round/unpause");

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public HiddenObjectApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<HiddenObjectFeatureStateDto> LoadFeatureState() => Request<HiddenObjectFeatureStateDto>(FeatureStateRpc);

        public Task<HiddenObjectMachineProgressDto> LoadMachineProgress() => Request<HiddenObjectMachineProgressDto>(MachineProgressRpc);

        public Task<HiddenObjectRoundStateDto> GetMinigameState() => Request<HiddenObjectRoundStateDto>(RoundStateRpc);

        /// <summary>
        /// Calls without a result request the answer as object and hand back only the Task.
        /// </summary>
        public Task StartRound() => Request<object>(StartRoundRpc);

        public Task<HiddenObjectStoryDto> LoadStory() => Request<HiddenObjectStoryDto>(StoryRpc);

        public Task<HiddenObjectStoryInfoDto> LoadStoryInfo() => Request<HiddenObjectStoryInfoDto>(StoryInfoRpc);

        /// <summary>
        /// Adds the item id, the attempts count and the hint flag to the session fields. It passes
        /// false for the execution flag, which is the same value Request would derive for a POST.
        /// </summary>
        public Task<HiddenObjectGameResultDto> FindItem(string itemId, int attempts, bool hintUsed) =>
            _requestConveyor.MakeRequest<HiddenObjectGameResultDto>(FindItemRpc,
                () => Session().WithField("itemId", itemId).WithField("attempts", attempts).WithField("hintUsed", hintUsed),
                new RequestExecutionParams(false));

        public Task<HiddenObjectGameResultDto> FinishGame() => Request<HiddenObjectGameResultDto>(FinishRpc);

        public Task UseHint() => Request<object>(UseHintRpc);

        public Task<HiddenObjectPauseDto> PauseGame() => Request<HiddenObjectPauseDto>(PauseGameRpc);

        public Task UseBooster() => Request<object>(UseBoosterRpc);

        public Task PauseMinigame() => Request<object>(PauseRpc);

        public Task<HiddenObjectUnpauseDto> UnpauseMinigame() => Request<HiddenObjectUnpauseDto>(UnpauseRpc);

        /// <summary>
        /// The execution flag is true only for GET addresses. The session is passed as a lambda, so
        /// the ids are read whenever the conveyor invokes it rather than when Request is called.
        /// </summary>
        private Task<T> Request<T>(RpcAddress rpc) where T : class =>
            _requestConveyor.MakeRequest<T>(rpc, () => Session(), new RequestExecutionParams(rpc.HttpMethod == HttpMethod.Get));

        /// <summary>
        /// A new UniformRequest is built on every call, so the fields FindItem adds never carry
        /// over into other requests.
        /// </summary>
        private UniformRequest Session() => new UniformRequest()
            .WithUserIdCamelCase(_gameSession.UserId)
            .WithSessionIdCamelCase(_gameSession.SessionId);

        private static RpcAddress Get(ServerCommunicator communicator, string path) =>
            new RpcAddress(communicator, path, RequestPlacement.Query, HttpMethod.Get);

        /// <summary>
        /// Post takes no communicator, so every POST address targets the game service.
        /// </summary>
        private static RpcAddress Post(string path) =>
            new RpcAddress(ServerCommunicator.HiddenObjectGame, path, RequestPlacement.Body, HttpMethod.Post);
    }
}
