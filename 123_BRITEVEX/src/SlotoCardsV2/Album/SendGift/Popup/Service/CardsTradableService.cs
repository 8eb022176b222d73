/*
 * Fetches tradables data from the collectibles server and lets callers share one in-flight
 * request. Both entry points go through GetInfoTask, which returns the pending task if there is
 * one and otherwise starts a new request. GetTradablesData adds the recoverable-exception strategy
 * on top, while the explicit interface call returns the bare task. User and session ids are read
 * from the game session when the request fields are built.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using JetBrains.Annotations;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service.Dto;
using Core.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service
{
    [UsedImplicitly]
    internal class CardsTradableService : ICardsTradableService, BRITEVEX.SlotoCards.API.ISlotoCardsTradablesApi
    {
        private static readonly RpcAddress GetDuplicatesRpc = new RpcAddress(ServerCommunicator.Collectibles, "tradables");

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;
        /// <summary>
        /// Last request task; it is reused only while still running, so a completed or faulted task
        /// never serves a later call.
        /// </summary>
        private Task<SlotoCardsTradablesDto> _cachedRequestTask;

        public CardsTradableService(
            IGameSession gameSession,
            IRequestConveyor requestConveyor,
            IExecutionStrategies executionStrategies)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
        }

        public Task<SlotoCardsTradablesDto> GetTradablesData()
        {
            // The recoverable-exception strategy is applied only here; callers of TradablesInfo
            // see the bare request's failures.
            return
            Exec.AsyncBlock(GetInfoTask).With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
        }

        /// <summary>
        /// The legacy album's tradables call is this request, without the safe wrapper.
        /// </summary>
        Task<SlotoCardsTradablesDto> BRITEVEX.SlotoCards.API.ISlotoCardsTradablesApi.TradablesInfo() => GetInfoTask();

        private Task<SlotoCardsTradablesDto> GetInfoTask()
        {
            if (_cachedRequestTask != null && _cachedRequestTask.IsCompleted == false)
            {
                return _cachedRequestTask;
            }

            // Any caller arriving while this request is pending receives this same task.
            _cachedRequestTask = _requestConveyor.MakeRequest<SlotoCardsTradablesDto>(
                GetDuplicatesRpc,
                GetCommonRequestConfig(),
                new RequestExecutionParams(showReconnectOverlay: true),
                contentType: "application/x-www-form-urlencoded");

            return _cachedRequestTask;
        }

        /// <summary>
        /// Returns a function rather than the fields, so the ids are read from the session each
        /// time it is invoked rather than once here.
        /// </summary>
        private Func<object> GetCommonRequestConfig()
        {
            return
            () =>
            new UniformRequest().WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .Fields;
        }
    }
}
