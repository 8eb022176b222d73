/*
 * Locks the bottom panel and cheat area while personal jackpot popups are shown and unlocks them
 * when all popups close. A "PersonalJackpots.ShowPopups" event with a non-null list sets IsLocked
 * and publishes the two lock events. "PersonalJackpots.CloseAllPopups" publishes the matching
 * unlock events only if IsLocked is set, then clears it. All four messages carry LockerFeatureId
 * as their payload.
 */
namespace BRITEVEX.Machines.Games.Game489.Slot.BottomPanelComponent
{
    using global::EventBus;
    using global::EventBus.Extensions;

    using Monosyne.Ext;

    using Machines.Slots.Components;
    using Machines.Slots.Components.PersonalJackpots.EventInfoType;
    using System;
    using System.Collections.Generic;

    public class SmokinRapidBottomPanelLockerComponent : SlotComponentBase
    {
        /// <summary>
        /// The payload of all four messages, so lock and unlock always name the same locker.
        /// </summary>
        private const string LockerFeatureId = "SmokinRapidBottomPanelLockerComponent";
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusService _eventBusService;

        protected bool IsLocked { get; private set; }

        public SmokinRapidBottomPanelLockerComponent(IEventBusService eventBusService)
        {
            _subscriptions = new List<IDisposable>();
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add(_eventBusService.Subscribe<List<PersonalJackpotShowPopupEventInfo>>("InternalSlot", "PersonalJackpots.ShowPopups", LockPanel));
            _subscriptions.Add(_eventBusService.SubscribeSimple("InternalSlot", "PersonalJackpots.CloseAllPopups", UnLockPanel));
        }

        private void LockPanel(List<PersonalJackpotShowPopupEventInfo> data = null)
        {
            // A null list is ignored, but an empty list still locks; repeated show events
            // republish the lock, while one close sends a single unlock.
            if (data == null)
            {
                return;
            }

            IsLocked = true;

            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", LockerFeatureId);
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", LockerFeatureId);
        }

        private void UnLockPanel()
        {
            // Skips the unlock when this component never locked, such as a close with no earlier
            // show, and on repeated closes.
            if (IsLocked)
            {
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", LockerFeatureId);
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", LockerFeatureId);

                IsLocked = false;
            }
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
    }
}
