/*
 * Wraps NreGameApi as the IGameApi used by machines. Each call forwards to the NRE client, and the
 * main calls also publish lifecycle events on the "BRITEVEX.Machines" event-bus topic, pass the
 * raw response to the response tracker and convert it to the machine-side model through the
 * provider factory. Starting a game also stores the session GUID on the client and runs every
 * registered start-game validator. The constructor sets the protocol version and origin id on the
 * client before any request is sent.
 */
namespace BRITEVEX.Machines.Networking.API
{
    using System;
    using System.Threading.Tasks;
    using ApiCommunication.Exceptions;
    using global::EventBus;
    using global::EventBus.Serializable;
    using Linq.Extras;
    using SF.Common.Model.Game;
    using BRITEVEX.GameNRE;
    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.Machines.Contracts;
    using BRITEVEX.Machines.Networking.API.StartGameValidator;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;
    using BRITEVEX.Machines.Slots.Games.Common.ProtocolVersionProvider;
    using Core;
    using Utils;
    using System.Collections.Generic;

    public class GameApiNreProvider : IGameApi
    {
        private readonly NreGameApi _gameApi;
        private readonly MachinesProviderFactory _providerFactory;
        private readonly IResponseTracker _responseTracker;
        private readonly IEnumerable<IStartGameValidator> _startGameValidators;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// The two source interfaces are only used here to configure the client and are not kept as
        /// fields.
        /// </summary>
        public GameApiNreProvider(
            NreGameApi gameApi,
            MachinesProviderFactory providerFactory,
            IResponseTracker responseTracker,
            IProtocolVersionSource protocolVersionSource,
            IProtocolGameApiSource protocolGameApiSource,
            IEnumerable<IStartGameValidator> startGameValidators,
            IEventBusService eventBusService)
        {
            _gameApi = gameApi;
            _providerFactory = providerFactory;
            _responseTracker = responseTracker;
            _startGameValidators = startGameValidators;

            _gameApi.SetGameProtocolVersion(protocolVersionSource.GetProtocolVersion());
            _gameApi.SetOriginId(protocolGameApiSource.GetOriginId());
            _eventBusService = eventBusService;
        }

        /// <summary>
        /// Order matters: the tracker sees the raw response and the session GUID from serviceInfo
        /// is set before conversion and validation, so a validator that throws still leaves the
        /// client bound to the new session.
        /// </summary>
        public async Task<StartGameResponseEx> StartGame(int gameTypeId)
        {
            NreStartGameResponse gameResponse = await SendStartGameRequest(gameTypeId);
            _responseTracker.ProcessResponse(gameResponse);

            _gameApi.SetMachineSessionGuid(gameResponse.serviceInfo);

            var startGameResponse = Convert<NreStartGameResponse, StartGameResponseEx>(gameResponse);

            ValidateStartGameResponse(startGameResponse);

            return startGameResponse;
        }

        /// <summary>
        /// Publishes StartGameRequestIsAboutToBeSent, then StartGameResponseReceived on success;
        /// only ApiResponseException and NoResponseException also publish StartGameRequestFailed
        /// before being rethrown, so any other exception propagates with no closing event.
        /// </summary>
        private async Task<NreStartGameResponse> SendStartGameRequest(int gameTypeId)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                "StartGameRequestIsAboutToBeSent",
                new StartGameRequestIsAboutToBeSentParams { MachineId = gameTypeId });

            NreStartGameResponse gameResponse;
            try
            {
                gameResponse = await _gameApi.StartGame(gameTypeId).ConfigureAwait(false);
            }
            catch (ApiResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                    "StartGameRequestFailed",
                    new StartGameResponseReceivedParams { MachineId = gameTypeId });

                throw;
            }
            catch (NoResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                    "StartGameRequestFailed",
                    new StartGameResponseReceivedParams { MachineId = gameTypeId });

                throw;
            }

            _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                "StartGameResponseReceived",
                new StartGameResponseReceivedParams { MachineId = gameTypeId });

            return gameResponse;
        }

        private void ValidateStartGameResponse(StartGameResponseEx startGameResponse)
        {
            // A null or empty validator list skips validation; otherwise each validator runs in
            // order, and the first one that throws stops the rest and fails StartGame.
            if (!_startGameValidators.IsNullOrEmpty())
            {
                foreach (var validator in _startGameValidators)
                {
                    validator.ValidateStartGame(startGameResponse);
                }
            }
        }

        /// <summary>
        /// Follows the same event pattern as the start request, but here the tracker is fed inside
        /// this method, after a successful reply and before SpinResponseReceived is published. The
        /// cheat arguments are forwarded unchanged.
        /// </summary>
        public async Task<SpinResponseEx> Spin(int gameSubTypeId, int linesCount, double totalBet,
            SpinCheat cheat = SpinCheat.None,
            int[][] cheatLinesConfig = null,
            String specialConfig = null)
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                "SpinRequestIsAboutToBeSent",
                new SpinRequestIsAboutToBeSentParams { MachineId = gameSubTypeId });

            NreSpinResponse response;
            try
            {
                response = await _gameApi.Spin(gameSubTypeId, linesCount, totalBet, cheat, cheatLinesConfig, specialConfig).ConfigureAwait(false);
            }
            catch (NoResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                    "SpinRequestFailed",
                    new SpinResponseReceivedParams { MachineId = gameSubTypeId });

                throw;
            }
            catch (ApiResponseException)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                    "SpinRequestFailed",
                    new SpinResponseReceivedParams { MachineId = gameSubTypeId });

                throw;
            }

            _responseTracker.ProcessResponse(response);

            _eventBusService.SerializeAndPublish("BRITEVEX.Machines",
                "SpinResponseReceived",
                new SpinResponseReceivedParams { MachineId = gameSubTypeId });

            return Convert<NreSpinResponse, SpinResponseEx>(response);
        }

        /// <summary>
        /// Passes straight through: no events, tracking or conversion, and the caller receives the
        /// raw NRE bonus response.
        /// </summary>
        public Task<NreBonusGameResponse> IgnoreBonus(int gameSubTypeId)
        {
            return _gameApi.IgnoreBonus(gameSubTypeId);
        }

        /// <summary>
        /// Converts the NRE bonus response to CommonResponse without calling the response tracker,
        /// unlike BonusChoose.
        /// </summary>
        public async Task<CommonResponse> StartBonusGame(int gameSubTypeId, int userChoice)
        {
            NreBonusGameResponse response = await _gameApi.StartBonusGame(gameSubTypeId, userChoice).ConfigureAwait(false);
            return Convert<NreBonusGameResponse, CommonResponse>(response);
        }

        /// <summary>
        /// The raw response goes to the tracker before conversion, so bet info is processed even if
        /// the caller ignores the converted result.
        /// </summary>
        public async Task<CommonResponse> BonusChoose(int gameSubTypeId, int userChoice, long bonusId, BonusCheat cheatType = BonusCheat.None, string cheatValue = null, string addInfo = null)
        {
            var response = await _gameApi.BonusChoose(gameSubTypeId, userChoice, bonusId, cheatType, cheatValue, addInfo).ConfigureAwait(false);

            _responseTracker.ProcessResponse(response);

            return Convert<NreBonusGameResponse, CommonResponse>(response);
        }

        /// <summary>
        /// The choose argument defaults to 1 and is forwarded unchanged with the cheat to
        /// GetSpinMiniGameWin; the raw response is tracked, then converted.
        /// </summary>
        public async Task<SpinMiniGameWinResponse> SpinMiniGameWin(int gameSubTypeId, SpinCheat cheat = SpinCheat.None, int choose = 1)
        {
            var response = await _gameApi.GetSpinMiniGameWin(gameSubTypeId, cheat, choose).ConfigureAwait(false);
            _responseTracker.ProcessResponse(response);

            return Convert<NreSpinMiniGameWinResponse, SpinMiniGameWinResponse>(response);
        }

        /// <summary>
        /// Returns the client's NreTotalBets directly, without tracking or conversion.
        /// </summary>
        public Task<NreTotalBets> UpdateMachineFeatures(int gameSubTypeId, double totalBetMultiplier)
        {
            return _gameApi.UpdateTotalBets(gameSubTypeId, totalBetMultiplier);
        }

        /// <summary>
        /// Asks the factory for a converter for the exact TIn/TOut pair on every call and returns
        /// its ConvertObject result.
        /// </summary>
        private TOut Convert<TIn, TOut>(TIn data)
        {
            return _providerFactory.GetProvider<TIn, TOut>().ConvertObject(data);
        }
    }
}
