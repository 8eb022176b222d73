/*
 * Links the slot's activity events to the bonus game service over the event bus. A launch request
 * from the slot becomes a StartBonusGame message that carries SkinId and a type string, built from
 * BonusGameType plus a prefix taken from this game's repository entry. When the bonus game ends,
 * or none starts, the slot is told the bonus flow is finished. When the service reports itself
 * unavailable for this component's own triggered request, the player goes back to the lobby.
 * OnInitialize sets SkinId to GameId unconditionally, so a skinId given to an earlier InitData
 * call is overwritten. All four subscriptions are released on dispose.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.Slots.Components.BonusGame.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.BonusGame
{
    public class BonusGameArtEngineComponent : SlotComponentBase
    {
        /// <summary>
        /// Skin id sent with every launch request. OnInitialize sets it to GameId, and a later
        /// InitData call can replace it with the "skinId" entry.
        /// </summary>
        public int SkinId;

        /// <summary>
        /// Base of the launched type. It stays null until InitData supplies it, and C#
        /// concatenation treats null as empty, so the type is then just the prefix.
        /// </summary>
        public string BonusGameType;

        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Holds every event bus subscription handle so that RemoveSubscriptions can dispose them
        /// together.
        /// </summary>
        private readonly List<System.IDisposable> _subscriptions;

        private readonly IGamesRepository _gameRepository;

        public BonusGameArtEngineComponent(
            IEventBusService eventBusService,
            IGamesProvider gameProvider)
        {
            _eventBusService = eventBusService;
            _subscriptions = new List<System.IDisposable>();
            _gameRepository = gameProvider.GamesRepository;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add(_eventBusService.Subscribe<bool>(
                    "BRITEVEX.Machines:SlotActivities",
                    "MachinesEventBusConstants.TryLaunchBonusGame",
                    OnTryLaunchBonusGame));

            // Both "BonusGameEnded" and "NoBonusGameStarted" go to the same handler, so the slot
            // hears BonusGameFinished whether or not a bonus game actually ran.
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "BonusGameEnded",
                    OnBonusGameFinished));

            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "NoBonusGameStarted",
                    OnBonusGameFinished));

            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "BonusGameServiceUnavailable",
                    OnBonusUnavailable));

            // Runs after the subscriptions are made, and replaces any SkinId already set.
            SkinId = GameId;

        }

        /// <summary>
        /// The bool payload is ignored. The prefix is looked up again on every request, so it
        /// always reflects the current GameId.
        /// </summary>
        private void OnTryLaunchBonusGame(bool obj)
        {
            var gameName = _gameRepository.GetById(GameId);

            // Example: a BonusGameType of "Wheel" and a prefix P give "WheelP". OnBonusUnavailable
            // rebuilds this same string to recognise its own request.
            var type = BonusGameType
                       + BonusGameSlotUtil.GetPrefix(gameName);

            // RequestFromTrigger is the launch mode that OnBonusUnavailable checks before sending
            // the player back to the lobby.
            var bonusGameData = new BonusGameData(string.Empty, SkinId, type, BonusLaunchModes.RequestFromTrigger);
            _eventBusService.Publish("BRITEVEX.BonusGame", "StartBonusGame",
                bonusGameData);
        }

        /// <summary>
        /// The payload is ignored, and the value published is always true.
        /// </summary>
        private void OnBonusGameFinished(BonusGameData obj)
        {
            _eventBusService.Publish("BRITEVEX.Machines:SlotActivities",
                "MachinesEventBusConstants.BonusGameFinished", true);
        }

        private void OnBonusUnavailable(BonusGameData bonusGameData)
        {
            // Only an unavailable service for a triggered request of this type goes back to the
            // lobby. The launched type carries a prefix, so the same prefix is added here.
            if (bonusGameData.LaunchMode != BonusLaunchModes.RequestFromTrigger
                || bonusGameData.Type != BonusGameType
                   + BonusGameSlotUtil.GetPrefix(_gameRepository.GetById(GameId)))
            {
                return;
            }

            // Reached only when both the launch mode and the rebuilt type match this component's
            // own launch.
            new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher).Execute();
        }

        protected override void OnDispose()
        {
            RemoveSubscriptions();
            base.OnDispose();
        }

        private void RemoveSubscriptions()
        {
            // The handles are disposed first and then dropped from the list, so a second call
            // finds nothing to dispose.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        /// <summary>
        /// Both keys are optional, and a missing key leaves the current value unchanged.
        /// Convert.ToInt32 throws if "skinId" holds text that is not a number.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            if (data.ContainsKey("skinId"))
            {
                SkinId = System.Convert.ToInt32(data["skinId"]);
            }

            if (data.ContainsKey("bonusGameType"))
            {
                BonusGameType = System.Convert.ToString(data["bonusGameType"]);
            }
        }
    }
}
