/*
 * Fetches a hero's game info through the generic command proxy and caches it in _heroInfo.
 * Availability, readiness and the ready time are all answered from that cached copy, with
 * readiness also checked against the current UTC time. Callers must run InitializePuzzleGame
 * before the other members give meaningful results. PlayPuzzleGame sends elevator-supported hero
 * ids to the elevator mini game under a locked, registered view context, and every other id to the
 * puzzle card game's restore activation command.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.Logging;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.ConfigServiceApi;
using BRITEVEX.ElevatorMiniGame.Api;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.API.Commands;
using BRITEVEX.PuzzleCardGame.API.Parameters;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Verification;
using BRITEVEX.Segmentation.API;
using EventConstants = BRITEVEX.ElevatorMiniGame.Api.Constants;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Interactor
{
    public class HeroWidgetInteractor : IHeroWidgetInteractor
    {
        /// <summary>
        /// Passed as the activation source in both play commands issued by PlayPuzzleGame.
        /// </summary>
        private const string ActivationSource = "ShinyWidget";

        private readonly IFeatureProvider _featureProvider;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IDateTimeService _dateTimeService;
        private readonly IHeroGameFeatureVerificator _heroGameFeatureVerificator;
        private readonly IViewContextRegister _register; 

        /// <summary>
        /// Result of the last InitializePuzzleGame call; while it is null, IsGameAvailable and
        /// IsGameReady are false.
        /// </summary>
        private HeroGameInfo _heroInfo;

        public HeroWidgetInteractor(
            IFeatureProvider featureProvider,
            GenericCommandProxy commandProxy,
            IDateTimeService dateTimeService,
            IHeroGameFeatureVerificator heroGameFeatureVerificator,
            IViewContextRegister register
        )
        {
            _featureProvider = featureProvider;
            _commandProxy = commandProxy;
            _dateTimeService = dateTimeService;
            _heroGameFeatureVerificator = heroGameFeatureVerificator;
            _register = register;
        }

        public bool IsGameAvailable => _heroInfo != null && _heroInfo.Availability == HeroAvailability.Available;

        /// <summary>
        /// Example: with ActivationTime 12:00 and UtcNow 11:59 the game is available but not ready,
        /// and the presenter arms its countdown instead of showing the widget.
        /// </summary>
        public bool IsGameReady => IsGameAvailable && _heroInfo.ActivationTime <= _dateTimeService.UtcNow();

        public DateTime GameReadyTime => _heroInfo.ActivationTime;

        public async Task<bool> InitializePuzzleGame(int heroId, CancellationToken cancellationToken)
        {
            var param = new GetHeroGameInfoParameters(new GetHeroGameInfoParameters.HeroCriteria(heroId), false);

            // Overwrites the cached info on every call, so the returned readiness comes from the
            // newest answer.
            _heroInfo = await _commandProxy.Execute<HeroGameInfo, GetHeroGameInfoParameters>(
                "BRITEVEX.HeroGameCore", "HeroGameGetHeroInfo", param);

            return IsGameReady;
        }

        public async Task<Unit> PlayPuzzleGame(int heroId, IViewContext viewContext, CancellationToken stopToken)
        {
            // Ids in the elevator mini game's supported set take this branch; all others use the
            // puzzle card game command.
            if (EventConstants.ElevatorMiniGameHeroId.SupportedHeroIds.Contains(heroId))
            {
                if (!viewContext.IsAlive)
                {
                    return Unit.Nothing;
                }

                // The lock is held for the whole mini game and released by the using block even if
                // the command throws.
                using (var lockedContext = await viewContext.Lock(stopToken))
                {
                    // Paired with Unregister in finally, so the locked context is never left
                    // registered once the command ends or fails.
                    _register.Register(lockedContext);
                    try
                    {
                        // Uses the cached _heroInfo.Id rather than heroId, so InitializePuzzleGame
                        // must have filled _heroInfo first.
                        var param = new ElevatorMiniGamePlayParameters(
                            lockedContext.Id, _heroInfo.Id, string.Empty, ActivationSource,
                            ElevatorMiniGamePlayMode.Restore);
                        await _commandProxy.Execute(
                            "BRITEVEX.ElevatorMiniGame", "ShowElevatorMiniGame", param);
                    }
                    finally
                    {
                        _register.Unregister(lockedContext);
                    }
                }
            }
            else
            {
                // Here the unlocked view context and the stop token travel inside the command
                // parameters.
                var param = new ActivateWithRestorePuzzleGameParameters(heroId, ActivationSource, viewContext,
                    stopToken);

                await _commandProxy.Execute("BRITEVEX.PuzzleCardGame", "ActivateWithRestorePuzzleGame", param);
            }

            return Unit.Nothing;
        }

        public bool IsFeatureEnabled(int heroId)
        {
            return _heroGameFeatureVerificator.VerifyFeatureHeroGameEnable(heroId);
        }
    }
}
