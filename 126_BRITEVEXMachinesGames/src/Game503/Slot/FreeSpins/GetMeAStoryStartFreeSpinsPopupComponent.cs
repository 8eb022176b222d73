/*
 * Fills the start-free-spins popup with details of the free spins the bonus game awarded. On
 * initialize it subscribes to the bonus game's BonusGameFreeSpinsGiven event and keeps the last
 * reward payload. When the base creates the popup, that payload sets the reels state, the
 * formatted bet text and the multiplier state, and the subscription is disposed on dispose.
 */
using System;

using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.BonusGame.Common;

using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Renderers;

using EventBus;
using SF.Common.View;

namespace BRITEVEX.Machines.Games.Game503.Slot.FreeSpins
{
    internal class GetMeAStoryStartFreeSpinsPopupComponent : StartFreeSpinsPopupComponent
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly RangeFormatContainer _rangeFormat;

        private IDisposable _subscription;
        private BonusFreeSpinsRewardDataDto _freeSpinsRewardDataDto;

        public GetMeAStoryStartFreeSpinsPopupComponent(IEventBusSubscriber eventBusSubscriber, IOverlayFactory loadingOverlayFactory)
            : base(loadingOverlayFactory)
        {
            _rangeFormat = new RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscription = _eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFreeSpinsGiven", OnBonusGameFreeSpinsGiven);
        }

        protected override void OnDispose()
        {
            _subscription.Dispose();
            base.OnDispose();
        }

        protected override FreeSpinsPopupBase CreateFreeSpinsPopupBase(SpinResponseEx currentResponse)
        {
            var freeSpinsPopupBase = base.CreateFreeSpinsPopupBase(currentResponse);

            // A reward payload must arrive before the popup is built, or this dereference throws;
            // the null-conditional calls skip any node that is missing.
            freeSpinsPopupBase.BfSearch<ControlNode>("reels")?.PostStateMachineEvent($"reels_{_freeSpinsRewardDataDto.GameFields.Length}");
            freeSpinsPopupBase.BfSearch<BitmapTextNode>("count_bet")?.Let(x => ((ITextRenderer)x.TextLineRenderer).Text = _rangeFormat.Format(_freeSpinsRewardDataDto.BetValue));
            // The multiplier state is the mode plus one; for example, two game fields and mode 1
            // post "reels_2" and "x2".
            freeSpinsPopupBase.BfSearch<ControlNode>("multiplayer")?.PostStateMachineEvent($"x{_freeSpinsRewardDataDto.FreeSpinMode + 1}");

            return freeSpinsPopupBase;
        }

        private void OnBonusGameFreeSpinsGiven(object data)
        {
            // Casts directly, so a payload of another type throws InvalidCastException.
            _freeSpinsRewardDataDto = (BonusFreeSpinsRewardDataDto)data;
        }
    }
}
