/*
 * Every public call goes through Request, which starts a UniformRequest with the session's user
 * and session ids, then the protocol version, origin id and service info held by the three
 * setters, and lets the call's lambda append its own fields. The setters only store values, so a
 * request sends whatever the fields hold then, and null before any setter has run. The builder is
 * a delegate handed to the conveyor, so the shared fields are read when the conveyor invokes it,
 * not when the public method is called. Each call is a POST to the machines communicator with its
 * fields in the body, and the typed answer comes back as a Task.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using BRITEVEX.GameNRE.Model;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Model.Game;

namespace BRITEVEX.GameNRE
{
    /// <summary>
    /// The NRE game server's calls for one machine (the video slots service, stage_data:video_slots_service_path): start a
    /// game, spin, the bonus game and the mini-game win, the total bets of a multiplier. Each request carries the session's
    /// ids, the protocol version and origin id set once by the game API, and the machine session's service info that the
    /// start-game answer handed back. The paths are not in the tree and were named to fit.
    /// </summary>
    public partial class NreGameApi
    {
        /// <summary>
        /// Built once per type and shared by every instance; Post fixes the communicator, body
        /// placement and HTTP method, so only the path differs between these addresses.
        /// </summary>
        private static readonly RpcAddress StartGameRpc = Post("startGame");
        private static readonly RpcAddress SpinRpc = Post("spin");
        private static readonly RpcAddress StartBonusGameRpc = Post("startBonusGame");
        private static readonly RpcAddress BonusChooseRpc = Post("bonusChoose");
        private static readonly RpcAddress IgnoreBonusRpc = Post("ignoreBonus");
        private static readonly RpcAddress SpinMiniGameWinRpc = Post("spinMiniGameWin");
        private static readonly RpcAddress TotalBetsRpc = Post("totalBets");

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        /// <summary>
        /// These three fields are written only by the setters below and stay mutable, so calling a
        /// setter again changes every request built after that.
        /// </summary>
        private string _protocolVersion;
        private string _originId;
        /// <summary>
        /// Typed object and passed as is under serviceInfo; this class never looks inside it.
        /// </summary>
        private object _serviceInfo;

        public NreGameApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public virtual void SetGameProtocolVersion(string protocolVersion) => _protocolVersion = protocolVersion;

        public virtual void SetOriginId(string originId) => _originId = originId;

        /// <summary>
        /// Stores the object that every later request sends under serviceInfo.
        /// </summary>
        public virtual void SetMachineSessionGuid(object serviceInfo) => _serviceInfo = serviceInfo;

        public virtual Task<NreStartGameResponse> StartGame(int gameTypeId) =>
            Request<NreStartGameResponse>(StartGameRpc, r => r.WithField("gameTypeId", gameTypeId));

        /// <summary>
        /// The six spin arguments are appended after the shared fields in the order written here.
        /// </summary>
        public virtual Task<NreSpinResponse> Spin(int gameSubTypeId, int linesCount, double totalBet, SpinCheat cheat,
            int[][] cheatLinesConfig, string specialConfig) =>
            Request<NreSpinResponse>(SpinRpc, r => r.WithField("gameSubTypeId", gameSubTypeId).WithField("linesCount", linesCount)
                .WithField("totalBet", totalBet).WithField("cheat", cheat).WithField("cheatLinesConfig", cheatLinesConfig)
                .WithField("specialConfig", specialConfig));

        public virtual Task<NreBonusGameResponse> StartBonusGame(int gameSubTypeId, int userChoice) =>
            Request<NreBonusGameResponse>(StartBonusGameRpc, r => r.WithField("gameSubTypeId", gameSubTypeId).WithField("userChoice", userChoice));

        /// <summary>
        /// bonusId is a long, unlike the int ids sent by the other calls.
        /// </summary>
        public virtual Task<NreBonusGameResponse> BonusChoose(int gameSubTypeId, int userChoice, long bonusId, BonusCheat cheatType,
            string cheatValue, string addInfo) =>
            Request<NreBonusGameResponse>(BonusChooseRpc, r => r.WithField("gameSubTypeId", gameSubTypeId).WithField("userChoice", userChoice)
                .WithField("bonusId", bonusId).WithField("cheatType", cheatType).WithField("cheatValue", cheatValue).WithField("addInfo", addInfo));

        public virtual Task<NreBonusGameResponse> IgnoreBonus(int gameSubTypeId) =>
            Request<NreBonusGameResponse>(IgnoreBonusRpc, r => r.WithField("gameSubTypeId", gameSubTypeId));

        public virtual Task<NreSpinMiniGameWinResponse> GetSpinMiniGameWin(int gameSubTypeId, SpinCheat cheat, int choose) =>
            Request<NreSpinMiniGameWinResponse>(SpinMiniGameWinRpc, r => r.WithField("gameSubTypeId", gameSubTypeId).WithField("cheat", cheat)
                .WithField("choose", choose));

        public virtual Task<NreTotalBets> UpdateTotalBets(int gameSubTypeId, double totalBetMultiplier) =>
            Request<NreTotalBets>(TotalBetsRpc, r => r.WithField("gameSubTypeId", gameSubTypeId).WithField("totalBetMultiplier", totalBetMultiplier));

        /// <summary>
        /// The resulting field order is user id, session id, protocolVersion, originId and
        /// serviceInfo, then the call's own fields. A fresh UniformRequest is made on each
        /// invocation of the builder, so no fields carry over between requests. Every call passes
        /// the same RequestExecutionParams(false).
        /// </summary>
        private Task<T> Request<T>(RpcAddress rpc, System.Func<UniformRequest, UniformRequest> fields) where T : class =>
            _requestConveyor.MakeRequest<T>(rpc, () => fields(new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField("protocolVersion", _protocolVersion)
                .WithField("originId", _originId)
                .WithField("serviceInfo", _serviceInfo)), new RequestExecutionParams(false));

        /// <summary>
        /// All seven addresses differ only in the path given here.
        /// </summary>
        private static RpcAddress Post(string path) =>
            new RpcAddress(ServerCommunicator.Machines, path, RequestPlacement.Body, HttpMethod.Post);
    }
}
