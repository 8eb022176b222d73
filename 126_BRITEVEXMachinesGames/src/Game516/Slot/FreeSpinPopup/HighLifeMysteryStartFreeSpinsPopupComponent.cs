/*
 * Drives this game's start-of-free-spins popup. On initialize it subscribes under the
 * "BRITEVEX.BonusGame" key to a configured bonus-game event, stores the multiplier array that
 * event delivers, and later writes those multipliers into the popup's "txt_multiplier" text. The
 * popup path depends on whether the mode is the regular normal one, and the free-spin start is
 * reported as false for wheel-bonus modes. SetConfig must be called before OnInitialize, and the
 * multiplier event must arrive before SetMultiplierText runs.
 */
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game516.Slot.FreeSpinPopup
{
    internal class HighLifeMysteryStartFreeSpinsPopupComponent : HighLifeDiamondsStartFreeSpinsPopupComponent
    {
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusService _eventBusService;

        private ISlotComponents516Configuration _configuration;

        public int[] BonusGameMultipliers { get; set; }

        public HighLifeMysteryStartFreeSpinsPopupComponent(IEventBusService eventBusService, IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
            _subscriptions = new List<IDisposable>();
            _eventBusService = eventBusService;
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The handle is kept so OnDispose can release it. The configuration is read here, so a
            // missing SetConfig throws at this point.
            _subscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", _configuration.HighLifeFSBonusWithMultipliersEvent, SetMultipliers));
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            base.OnDispose();
        }

        private void SetMultipliers(object data)
        {
            // The cast throws if the event payload is not an int array.
            int[] multipliers = (int[])data;
            BonusGameMultipliers = multipliers;
            
        }

        protected override void SetMultiplierText(PartitionedStartFreespinsPopup popup)
        {
            var text = popup.BfSearch<MultilineBitmapTextNode>("txt_multiplier");
            var multipliers = BonusGameMultipliers;

            // Three or more multipliers fill the three-value pattern with the first three values,
            // and exactly one uses the single-value pattern. Two or zero leave the text unchanged.
            // If the text node exists but no event has arrived, multipliers is null and reading
            // Length throws.
            if (text != null && multipliers.Length > 2)
            {
                text.ChangeText(string.Format(_configuration.SuperPopupTxtPattern, multipliers[0], multipliers[1], multipliers[2]));
            }
            if (text!= null && multipliers.Length == 1)
            {
                text.ChangeText(string.Format(_configuration.SuperPopupTxtPatternOneMultiplier, multipliers[0]));
            }
        }

        protected override string GetPopupPathByModeId(int modeId, bool isBonus)
        {
            // Every mode other than the regular normal one gets the super popup, and isBonus does
            // not affect the choice.
            if (modeId != _configuration.RegularModeNormalFreeSpinModeId)
            {
                return _configuration.StartSuperFreeSpinsPopupPath;
            }

            return _configuration.StartFreeSpinsWithoutBonusPopupPath;
        }

        protected override bool BeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            // The mode is read from CurrentResponse rather than from the current argument.
            if (_configuration.WheelBonusFsModes.Contains(CurrentResponse.FreeSpinModeId))
            {
                return false;
            }

            return base.BeginFreeSpins(current, previous);
        }
    }
}
