/*
 * Extends the start-free-spins popup with a coin amount taken from the bonus game. OnInitialize
 * subscribes to BonusGameFreeSpinsGiven on the BRITEVEX.BonusGame channel and stores each payload;
 * the popup built later reads the stored value, so the event must arrive before the popup is
 * created.
 */
using System;
using System.Globalization;
using EventBus;
using SF.Common.View;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Scene.V3;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Games.Game520.Slot.FreeSpins
{
    internal class GrandSumoStartFreeSpinsPopupComponent : StartFreeSpinsPopupComponent
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;

        private IDisposable _subscription;
        private BonusFreeSpinsRewardDataDto _freeSpinsRewardDataDto;

        public GrandSumoStartFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory, IEventBusSubscriber eventBusSubscriber) : base(loadingOverlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscription = _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame",
                "BonusGameFreeSpinsGiven", OnBonusGameFreeSpinsGiven);
        }

        protected override void OnDispose()
        {
            // Ends the event bus subscription made in OnInitialize before the base cleanup runs.
            _subscription.Dispose();
            base.OnDispose();
        }

        protected override FreeSpinsPopupBase CreateFreeSpinsPopupBase(SpinResponseEx currentResponse)
        {
            var freeSpinsPopupBase = base.CreateFreeSpinsPopupBase(currentResponse);
            var txtCoinsNode = freeSpinsPopupBase.BfSearch<BitmapTextNode>("txt_start_coins");

            // Only popups that contain a txt_start_coins node get the amount, which is the first
            // ExternalGameCombinationAmounts entry formatted with the invariant culture.
            if (txtCoinsNode != null)
            {
                txtCoinsNode.TextLineRenderer.Text =
                    _freeSpinsRewardDataDto.ExternalGameCombinationAmounts[0].ToString(CultureInfo.InvariantCulture);
            }
            
            return freeSpinsPopupBase;
        }

        private void OnBonusGameFreeSpinsGiven(object data)
        {
            // Each event replaces the previous payload; the cast throws if the data is not a
            // BonusFreeSpinsRewardDataDto.
            _freeSpinsRewardDataDto = (BonusFreeSpinsRewardDataDto)data;
        }
    }
}
