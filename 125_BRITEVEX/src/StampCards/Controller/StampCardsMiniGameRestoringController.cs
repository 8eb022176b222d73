/*
 * Recovers interrupted stamp card mini-games. It listens for the recovery module's list of
 * recoverable types, and when that list includes this game type it fetches the pending games of
 * that type from the mini-game service. The prepare-recovery command then runs for each game id in
 * turn. The subscription is made in OnStart and released in OnDispose, and a failed or empty fetch
 * only logs an error.
 */
using JetBrains.Annotations;
using System;
using System.Linq;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using Core;
using Core.Utils;
using SF.Common.Extensions;
using SF.Common.Controllers.Infra;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Api.Events;
using BRITEVEX.StampCards.Command;
using BRITEVEX.StampCards.Services;
using XLog;
using BRITEVEX.Localization.API;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.StampCards.Model;
using SF.Common.Utils;

namespace BRITEVEX.StampCards.Controller
{
    public class StampCardsMiniGameRestoringController : ControllerBase
    {
        /// <summary>
        /// Used both to filter the recoverable types in the event and as the game type in the bonus
        /// game request.
        /// </summary>
        private const string GameType = "StampCardsMiniGame";
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardsMiniGameRestoringController));

        private readonly IStampCardsMiniGameService _miniGameService;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IStampCardPrepareRecoveryCommand _prepareRecoveryCommand;

        /// <summary>
        /// Holds the event-bus subscription from OnStart until OnDispose disposes it.
        /// </summary>
        private IDisposable _subscription;

        public StampCardsMiniGameRestoringController(IStampCardsMiniGameService miniGameService, IEventBusSubscriber eventBusSubscriber, IExecutionStrategies executionStrategies, IStampCardPrepareRecoveryCommand prepareRecoveryCommand)
        {
            _miniGameService = miniGameService;
            _eventBusSubscriber = eventBusSubscriber;
            _executionStrategies = executionStrategies;
            _prepareRecoveryCommand = prepareRecoveryCommand;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            SubscribeOnRecovery();
        }

        private void SubscribeOnRecovery()
        {
            _subscription = _eventBusSubscriber.Subscribe<RecoverableTypesParams>(
                "BRITEVEX.Recovery",
                "PublishRecoverableTypes",
                HandleRecovery);
        }

        /// <summary>
        /// Returns quietly when the published types do not include GameType. Otherwise it fetches
        /// the pending ids and prepares each one.
        /// </summary>
        private async void HandleRecovery(RecoverableTypesParams types)
        {
            if (!types.RecoverableTypes.Contains(GameType))
            {
                return;
            }
            Log.Info($"Start processing Stamp Card mini game recovery.");
            
            var waitingRecoveryGamesIds = await GetGamesInfos();
            if (!IsControllerAlive)
            {
                return;
            }
            
            // An empty array here means either that the service returned nothing or that the fetch
            // fell back to null.
            if (waitingRecoveryGamesIds.Length == 0)
            {
                Log.Error("Failed to receive gameIds for restoring.");
                return;
            }

            // The ids are prepared one after another, not in parallel, and the loop stops if the
            // controller stops between two commands.
            foreach (var gameId in waitingRecoveryGamesIds)
            {
                await _prepareRecoveryCommand.Execute(gameId);
                if (!IsControllerAlive)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Returns the game ids of the pending games. A null response, a null games array and an
        /// empty games array all give an empty array.
        /// </summary>
        private async Task<string[]> GetGamesInfos()
        {
            // The service call is wrapped in the ReturnOnRecoverableException strategy with a null
            // DTO as its fallback, so the null check below handles that outcome too.
            var res = await Exec
                .AsyncBlock(() =>
                    _miniGameService.GetBonusGameInfos(GameType, false))
                .With(func =>
                    _executionStrategies.ReturnOnRecoverableException(func, (BonusGameApiDescriptionDto)null))
                .Build();

            if ((res?.games == null || res.games.Length == 0))
            {
                return Array<string>.Empty;
            }

            // Ids are copied in the order the service returns them, and duplicates are not
            // removed.
            var gameIds = res.games.Select(g => g.gameId).ToArray();
            return gameIds;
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
