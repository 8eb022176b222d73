/*
 * Hides the left side panel while a "SmokinRapid" bonus game runs and shows it again when that
 * game ends. Both handlers listen on the "BRITEVEX.BonusGame" channel from OnInitialize and react
 * only when the data's Type equals "SmokinRapid" exactly. String equality is case-sensitive, and
 * other bonus types leave the panel alone. The subscriptions sit in one list and are disposed
 * together on dispose.
 */
namespace BRITEVEX.Machines.Games.Game489.BonusGameWidget
{
    using System;
    using System.Collections.Generic;

    using global::EventBus;
    using global::EventBus.Extensions;

    using global::BonusGame.Api.Model.Dto;
    using Monosyne.Ext;
    using Machines.Slots.Components;

    public class BonusGameWidgetManager : SlotComponentBase
    {
        /// <summary>
        /// Holds both subscription handles so OnDispose can release them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        private readonly IEventBusService _eventBusService;

        public BonusGameWidgetManager(
            IEventBusService eventBusService)
        {
            _subscriptions = new List<IDisposable>();
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameStarted", OnBonusGameStarted));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", BonusGameEnded));
        }

        private void OnBonusGameStarted(BonusGameData bonusGameData)
        {
            if (bonusGameData.Type == "SmokinRapid")
            {
                _eventBusService.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelHideAllPanel");
            }
        }

        private void BonusGameEnded(BonusGameData bonusGameData)
        {
            if (bonusGameData.Type == "SmokinRapid")
            {
                _eventBusService.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelShowPanel");
            }
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
    }
}
