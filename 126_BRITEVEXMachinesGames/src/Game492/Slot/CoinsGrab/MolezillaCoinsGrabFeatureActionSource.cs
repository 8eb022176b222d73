/*
 * Adjusts the common coins-grab feature's animation steps for this game. OnInitialize collects
 * every bitmap text node with id "fs_counter", and RespinIndicatorComplete later blanks all of
 * them in parallel, so initialization must run first. The pay step shows a grand jackpot popup
 * only when the DTO reports a positive grand jackpot amount. The end popup shows the rounded total
 * win together with the respin total taken from the game's own DTO. The steps for adding the total
 * win, setting the logo state and animating sticky icons return empty actions, so they produce no
 * animation here.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Base;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab
{
    internal class MolezillaCoinsGrabFeatureActionSource : CoinsGrabFeatureActionSource
    {
        /// <summary>
        /// Filled once in OnInitialize and reused by each later call to RespinIndicatorComplete.
        /// </summary>
        private IEnumerable<AbstractNode> _respinCounters;

        public MolezillaCoinsGrabFeatureActionSource() : base(false) { }
        
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);

            _respinCounters = featureInitializeContext.RootScene.FindAllById<BitmapTextNode>("fs_counter");
        }

        protected override AbstractIntervalAction RespinIndicatorComplete(bool wasCompleted = false)
        {
            IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (AbstractNode respinCounter in _respinCounters)
            {
                // The foreach variable is new on each iteration, so each lambda returns its own
                // counter node rather than the last one in the loop.
                actionBuilder.Add(new ChangeTextAction (string.Empty, () => respinCounter));
            }

            return actionBuilder.Build();
        }
        
        protected override AbstractIntervalAction GetFlowPayAnimation(JackpotWin jackpotWin, CoinsGrabFeatureDto dto, ContainerNode finishScene)
        {
            // A zero or negative amount skips the popup, and the step becomes an empty action.
            if (dto.GrandJackpotWinAmount > 0)
            {
                // Math.Round uses the default to-even rounding for midpoints, so 1250.5 becomes
                // 1250 and 1251.5 becomes 1252.
                var showPopupEventInfo = new ReelsJackpotShowPopupEventInfo(0, Math.Round(dto.GrandJackpotWinAmount));
                return new ShowPopupAction("ShowGrandJackpotPopupEvent", SlotEventDispatcher, showPopupEventInfo);
            }
            
            return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction ShowEndPopupAction(double totalWinAmount, IFeatureBuilderViewInfo featureBuilderViewInfo,
            IFeatureModelDto dto = null)
        {
            // The cast needs the view DTO to be a MolezillaCoinsGrabFeatureDto, which is the type
            // the data builder creates; any other type throws InvalidCastException.
            var dtoNew = (MolezillaCoinsGrabFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var molezillaWinPopupEventInfo = new MolezillaCoinGrabWinPopupEventInfo(Math.Round(totalWinAmount), dtoNew.TotalRespins);
            return new ShowPopupAction("ShowWinCoinGrabPopupEvent", SlotEventDispatcher, molezillaWinPopupEventInfo);
        }

        /// <summary>
        /// Returns an empty action, so the base flow adds no total-win animation in this game.
        /// </summary>
        protected override AbstractIntervalAction AddTotalWinAmount(CoinsGrabFeatureDto dto, JackpotWin jackpotWin)
        {
            return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction SetLogoBaseGameState(string state)
        {
            return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction StickyIconsAnimation(IActionFeatureContext actionFeatureContext, CoinsGrabFeatureDto dto,
            ControlNode finishScene)
        {
            return new EmptyIntervalAction();
        }
    }
}
