/*
 * Builds the timed sequence played when a multi-jackpot feature result has rewards, exposed as the
 * single "Anim Set" animation. AnimSetFunc casts the current feature view DTO and runs several
 * steps in series. First, an optional balance update runs in parallel with a delay. Then come the
 * popup, a close-button sound hook, a dispatched custom-order popup event, a short pause and a
 * final win-amount event carrying the DTO's TotalWin. The dispatcher is assigned in OnInitialize,
 * and every dispatching step reads it, so actions must be built after initialization. Subclasses
 * reshape the timing, popup and sound by overriding the three virtual hooks.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using SF.Controllers;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Components.Composite;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.MultiJackpot
{
    public class MultiJackpotActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Pause between the custom-order popup event and the final win-amount update.
        /// </summary>
        private const int WaitBeforeFinalWinAmountUpdate = 300;
        /// <summary>
        /// Set only in the constructor; when false the pre-popup balance step is a zero-length
        /// action.
        /// </summary>
        private readonly bool _updateBalanceBeforePopup;

        protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimSetFunc}
            };
        }

        protected BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher;

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            this.SlotEventDispatcher = featureInitializeContext.EventDispatcher;
        }

        public MultiJackpotActionSource(bool updateBalanceBeforePopup = false)
        {
            _updateBalanceBeforePopup = updateBalanceBeforePopup;
        }
        /// <summary>
        /// Returns a zero-length action when disabled, so the parallel step then lasts only as long
        /// as PlayAnimationDuringUpdateBalance.
        /// </summary>
        private AbstractIntervalAction GetUpdateBalanceBeforePopupAction(MultiJackpotModelDto modelDto)
        {
            if (_updateBalanceBeforePopup)
            {
                // Shows the jackpot win added to the previous total before the popup, e.g. 500 +
                // 120 = 620; the last step later dispatches dto.TotalWin.
                return new DispatchEventAction(this.SlotEventDispatcher, new ManualWinAmountEvent(modelDto.JackpotTotalWin + modelDto.PrevTotalWin), true);
            }

            return new EmptyIntervalAction(0.0f);
        }

        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The explicit cast throws if the DTO is some other type, while a null DTO passes
            // through to the check below.
            MultiJackpotModelDto dto = (MultiJackpotModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            if (dto == null || !dto.HasRewards)
            {
                return new EmptyIntervalAction(0.0f);
            }

            // The parallel first step lasts as long as its longer child, so by default at least
            // the 1800 delay passes before the popup.
            return new SeriesAction(
                new ParallelInterval(GetUpdateBalanceBeforePopupAction(dto), PlayAnimationDuringUpdateBalance(dto)),
                ShowPopupActions(dto, featureBuilderViewInfo, actionFeatureContext),
                PlayCloseBtnSoundAction(),
                new DispatchEventAction(this.SlotEventDispatcher, new ShowPopupInCustomOrderEvent(), true),
                new DelayAction(WaitBeforeFinalWinAmountUpdate),
                new DispatchEventAction(this.SlotEventDispatcher, new ManualWinAmountEvent(dto.TotalWin), true)
            );
        }

        /// <summary>
        /// Default hook is a plain delay that the optional balance update overlaps with; overrides
        /// can play an animation instead.
        /// </summary>
        protected virtual AbstractIntervalAction PlayAnimationDuringUpdateBalance(MultiJackpotModelDto modelDto)
        {
            return new DelayAction(1800.0f);
        }

        protected virtual AbstractIntervalAction ShowPopupActions(MultiJackpotModelDto modelDto, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The popup receives the whole model DTO wrapped in JackpotWinShowPopupEventInfo.
            return new ShowPopupAction("MultiJackpotShowPopupEvent",
                this.SlotEventDispatcher, new JackpotWinShowPopupEventInfo(modelDto),
                doNotWaitForEventClose: true, doNotWaitForTransition: false);
        }

        /// <summary>
        /// Default is a zero-length placeholder, so the series keeps its shape when no sound is
        /// wanted.
        /// </summary>
        protected virtual AbstractIntervalAction PlayCloseBtnSoundAction()
        {
            return new EmptyIntervalAction(0.0f);
        }
    }
}
