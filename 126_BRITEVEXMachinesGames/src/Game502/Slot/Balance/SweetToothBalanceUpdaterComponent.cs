/*
 * Credits bonus-game prizes to the balance. On initialize it subscribes to the
 * BonusGameFinishedWithPrize message on the BRITEVEX.BonusGame topic, and each payload that is a
 * BonusGameWinDataDto adds its WinAmount to the provider's balance. The subscription handle is
 * kept so OnDispose can release it.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game502.Slot.Balance
{
    public class SweetToothBalanceUpdaterComponent : SlotComponentBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly List<IDisposable> _subscriptions;
        private readonly IBalanceProvider _balanceProvider;

        public SweetToothBalanceUpdaterComponent(IEventBusSubscriber eventBusSubscriber, IBalanceProvider balanceProvider)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _subscriptions = new List<IDisposable>();
            _balanceProvider = balanceProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add(_eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", BonusGameFinishedWithPrize));
        }

        protected override void OnDispose()
        {
            // Cleared after disposing so a later dispose call finds nothing left to release.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            base.OnDispose();
        }

        private void BonusGameFinishedWithPrize(object data)
        {
            // Payloads of any other type, and null, are ignored and leave the balance unchanged.
            var winData = data as BonusGameWinDataDto;
            if (winData != null)
            {
                var winAmount = winData.WinAmount;
                _balanceProvider.Balance.IncreaseBalance(winAmount);
            }
        }
    }
}
