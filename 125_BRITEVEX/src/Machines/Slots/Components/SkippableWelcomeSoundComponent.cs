/*
 * Welcome sound component that plays the sound only on a NoBonusGameStarted event from the
 * BRITEVEX.BonusGame channel. It plays only when the current spin is the start-game spin and the
 * event's bonus type is one of the types passed to SetBonusGameTypes.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.Common;
using BRITEVEX.Machines.Slots.Components.Events;

namespace BRITEVEX.Machines.Slots.Components
{
    public class SkippableWelcomeSoundComponent : WelcomeSoundComponent
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly List<System.IDisposable> _subscriptions;
        private string[] _bonusTypes;
        
        public SkippableWelcomeSoundComponent(IEventBusService eventBusService) : base(eventBusService)
        {
            _eventBusSubscriber = eventBusService;
            _subscriptions = new List<System.IDisposable>();
        }
        
        /// <summary>
        /// Must be called before the first NoBonusGameStarted event arrives, since the handler
        /// checks the event type against this array.
        /// </summary>
        public void SetBonusGameTypes(string[] types)
        {
            _bonusTypes = types;
        }

        protected override void OnDispose()
        {
            // The list is cleared after disposing, so a second dispose finds nothing left to
            // dispose.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        protected override void SubscribePlayWelcomeSoundTrigger()
        {
            _subscriptions.Add(_eventBusSubscriber.Subscribe<BonusGameData>("BRITEVEX.BonusGame",
                "NoBonusGameStarted", NoOneClickMiniGameStartedByType));
        }

        private void NoOneClickMiniGameStartedByType(BonusGameData obj)
        {
            if (CurrentResponse.Spin.IsStartGame && _bonusTypes.Contains(obj.Type))
                PlayWelcomeSound(null);
        }
    }
}
