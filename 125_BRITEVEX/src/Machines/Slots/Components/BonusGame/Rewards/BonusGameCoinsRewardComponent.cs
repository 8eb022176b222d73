/*
 * Credits the coins won in a bonus game to the player's balance. The subscription stores the
 * latest BonusGameFinishedWithPrize payload, and the manager calls DoReward when the bonus ends.
 * The prize event must therefore arrive before the ended reply for the win to be paid.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.BonusGame.Common;
using System;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Views.Contracts;
using BRITEVEX.Contracts.Balance;
using Monosyne.Components;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Rewards
{
    public class BonusGameCoinsRewardComponent : SlotComponentBase, IBonusGameReward
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IBalanceProvider _balanceProvider;
        private IDisposable _subscriptionToken;
        private BonusGameWinDataDto _bonusGameWinDataDto;

        public BonusGameCoinsRewardComponent(IEventBusSubscriber eventBusSubscriber, IBalanceProvider balanceProvider)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _balanceProvider = balanceProvider;
        }

        public void DoReward(BonusGameData bonusGameData)
        {
            // Pays only when the stored prize's bonus info equals the ended bonus. A prize for
            // another bonus stays stored for a later matching call.
            if (_bonusGameWinDataDto == null || !bonusGameData.Equals(_bonusGameWinDataDto.BonusGameInfo)) return;
            
            var winAmount = _bonusGameWinDataDto.WinAmount;
            // For example, a balance of 1000 and a win of 250 set the real balance to 1250, with
            // 250 passed as the change. DecreaseDelta then gets the same 250.
            _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + winAmount, winAmount);
            _balanceProvider.Balance.DecreaseDelta(winAmount);
            // Clearing the payload means a repeated DoReward for the same bonus pays nothing.
            _bonusGameWinDataDto = null;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptionToken = _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", OnBonusGameFinishedWithPrize);
        }

        protected override void OnDispose()
        {
            _subscriptionToken.DisposeIfNotNull();
            base.OnDispose();
        }

        private void OnBonusGameFinishedWithPrize(object data)
        {
            // A later prize overwrites an unpaid earlier one. The direct cast throws
            // InvalidCastException if the payload is another type.
            _bonusGameWinDataDto = (BonusGameWinDataDto)data;
        }
    }
}
