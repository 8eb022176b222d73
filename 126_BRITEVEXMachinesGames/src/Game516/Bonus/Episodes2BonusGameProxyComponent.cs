/*
 * Sits between the bonus game event bus and the slot. A postponed bonus start whose type is one of
 * four booster names is redirected to the episodes feature channel with the bottom panel disabled.
 * Any other type is raised through BonusGameDetected. A rejection event re-enables the panel, and
 * subscriptions made on initialize are disposed on dispose.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game516.Bonus
{
    public class Episodes2BonusGameProxyComponent : SlotComponentBase, IBonusGameDetector
    {
        #region Contructor & Dependencies
        private readonly IEventBusService _eventBusService;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        public Episodes2BonusGameProxyComponent(
            IEventBusService eventBusService,
            MachinesEventAggregator machinesEventAggregator)
        {
            _eventBusService = eventBusService;
            _machinesEventAggregator = machinesEventAggregator;
        }
        #endregion
        #region Fields

        /// <summary>
        /// Matched by exact, case-sensitive string comparison against the incoming data's type.
        /// </summary>
        private readonly List<string> _bonusFeatureNames = new List<string>()
        {
            "HighLifeMysteryBooster1",
            "HighLifeMysteryBooster2",
            "HighLifeMysteryBooster3",
            "HighLifeMysteryBooster4"
        };

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        #endregion Fields

        /// <summary>
        /// Starts with a no-op handler, so it can be invoked without a null check even when nobody
        /// has subscribed.
        /// </summary>
        public event Action<BonusGameData> BonusGameDetected = _ => { };

        protected override void OnInitialize()
        {
            // Both subscriptions are kept so OnDispose can release them.
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "PostponedStartBonusGame", OnPostponedStartBonusGame));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.BonusGame", "BoosterEpisodes2BonusGameRejected", OnBoosterEpisodes2BonusGameRejected));

            base.OnInitialize();
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            base.OnDispose();
        }

        private void OnPostponedStartBonusGame(BonusGameData bonusGameData)
        {
            // A null or unmatched type falls through to BonusGameDetected.
            if (_bonusFeatureNames.Contains(bonusGameData.Type))
            {
                var disableCommand = new DisableBottomPanelCommand(
                    this._machinesEventAggregator.DisableBottomPanel,
                    this._machinesEventAggregator.DisableCheatArea);

                // The panel and cheat area are disabled before the request is published. The early
                // return keeps booster games from also reaching BonusGameDetected.
                disableCommand.Execute();

                this._eventBusService.Publish("Episodes2FeatureBonusGame", "StartBonusGameRequest", bonusGameData);

                return;
            }
            BonusGameDetected(bonusGameData);
        }

        private void OnBoosterEpisodes2BonusGameRejected()
        {
            var disableCommand = new EnableBottomPanelCommand(
                this._machinesEventAggregator.EnableBottomPanel,
                this._machinesEventAggregator.EnableChaetArea);

            disableCommand.Execute();
        }
    }
}
