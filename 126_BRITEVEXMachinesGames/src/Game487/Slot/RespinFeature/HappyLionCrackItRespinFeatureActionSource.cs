/*
 * Turns the respin view model into animation sequences for the respin counter display.
 * RespinIndicatorChangeText is the shared builder. It sets the remaining count, the trigger count
 * when a round starts, the Explosion state and the singular or plural text state. Intro, each-spin
 * and per-reel updates all go through it. Recovery and end only set or clear the trigger count
 * text and then delegate to the base class. OnInitialize must run first, because every sequence
 * refers to the trigger text node that it finds.
 */
using System;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Game487.Slot.RespinFeature.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.RespinFeature
{
    internal class HappyLionCrackItRespinFeatureActionSource : CashSlotRespinFeatureActionSource
    {
        /// <summary>
        /// Set once in OnInitialize from the node with id "numm_total_fs"; the lambdas read it
        /// lazily, when the actions run.
        /// </summary>
        protected AbstractNode TrggerRespinsCountTextBox;

        protected override void OnInitialize(
        IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            this.TrggerRespinsCountTextBox = Explosion.BfSearch<AbstractNode>("numm_total_fs");
        }

        /// <summary>
        /// Builds an outer series. On start it runs the "show0" Explosion state and a 1200 delay
        /// first. It then runs one parallel block with the text and state changes, so those begin
        /// only after the start delay.
        /// </summary>
        protected AbstractIntervalAction RespinIndicatorChangeText(
            bool isStart,
            int respinCount,
            int triggerRespinsCount,
            bool allReelStoped)
        {
            IActionBuilder seriesBuilder = SeriesActionBuilder.CreateActionBuilder();
            IActionBuilder parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            if (isStart)
            {
                seriesBuilder.Add(new BRITEVEX.AnimationActions.StateMachine.ChangeStateAction("show0", () => this.Explosion.StateMachine, false));
                seriesBuilder.Add(new BRITEVEX.AnimationActions.DelayAction(1200f));
                parallelBuilder.Add(new BRITEVEX.AnimationActions.Text.ChangeTextAction(triggerRespinsCount.ToString(), () => this.TrggerRespinsCountTextBox, true));
            }
            // A salute-then-show sequence plays only when the call is not a start, the reels have
            // not all stopped, and respinCount equals triggerRespinsCount. For example,
            // UpdateCounterByReel with 3 and 3 plays the salute. EachSpinSetFunc always passes
            // true for allReelStoped, so it never plays it.
            var seriesAction = new SeriesAction(new BRITEVEX.AnimationActions.Text.ChangeTextAction(respinCount.ToString(), () => this.TextBox, true), isStart || allReelStoped || respinCount != triggerRespinsCount ? (AbstractIntervalAction)new BRITEVEX.AnimationActions.StateMachine.ChangeStateAction("show", () => this.Explosion.StateMachine, false) : (AbstractIntervalAction)new WaitAndChangeStateAction("salute", "show", this.Explosion, true));
            // A count of 1 selects "rs_one"; every other value, including 0, selects "rs_many".
            var changeStateAction = new BRITEVEX.AnimationActions.StateMachine.ChangeStateAction(respinCount == 1 ? "rs_one" : "rs_many", () => this.TextContainer.StateMachine, false);
            parallelBuilder.Add(seriesAction);
            parallelBuilder.Add(changeStateAction);
            seriesBuilder.Add(parallelBuilder.Build());
            return seriesBuilder.Build();
        }

        protected override AbstractIntervalAction IntroSetAfterScatterMiniGameFunc(
        IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
        {
            HappyLionCrackItRespinFeatureModelDto featureModelDto = (HappyLionCrackItRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            // The intro always counts as a start, so the trigger count text is written and "show0"
            // plays.
            return RespinIndicatorChangeText(true, featureModelDto.RespinCount, featureModelDto.TriggerRespinsCount, true);
        }

        protected override AbstractIntervalAction RecoverySetFunc(
          IFeatureBuilderViewInfo featureBuilderViewInfo,
          IActionFeatureContext actionFeatureContext)
        {
            HappyLionCrackItRespinFeatureModelDto featureModelDto = (HappyLionCrackItRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The trigger count text is restored before the base recovery, because the base class
            // does not know about this text box.
            actionBuilder.Add(new BRITEVEX.AnimationActions.Text.ChangeTextAction(featureModelDto.TriggerRespinsCount.ToString(), () => this.TrggerRespinsCountTextBox, true));
            actionBuilder.Add(base.RecoverySetFunc(featureBuilderViewInfo, actionFeatureContext));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction EndSetFunc(
          IFeatureBuilderViewInfo featureBuilderViewInfo,
          IActionFeatureContext actionFeatureContext)
        {
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // On feature end the trigger count text is emptied before the base end sequence runs.
            actionBuilder.Add(new BRITEVEX.AnimationActions.Text.ChangeTextAction(string.Empty, () => this.TrggerRespinsCountTextBox, true));
            actionBuilder.Add(base.EndSetFunc(featureBuilderViewInfo, actionFeatureContext));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction EachSpinSetFunc(
        IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
        {
            HappyLionCrackItRespinFeatureModelDto featureModelDto = (HappyLionCrackItRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            int respinCount = featureModelDto.RespinCount;
            int triggerRespinsCount = featureModelDto.TriggerRespinsCount;
            actionBuilder.Add(RespinIndicatorChangeText(featureModelDto.IsStart, respinCount, triggerRespinsCount, true));
            // The sound is added only when the data builder flagged this spin and at least one
            // grab sound exists; the index is drawn uniformly from 0 to Count - 1.
            if (featureModelDto.IsPlayRandomSound && this.EmotionCoinsGrabSounds != null && this.EmotionCoinsGrabSounds.Count > 0)
            {
                SoundPlayerNode sound = this.EmotionCoinsGrabSounds[this._random.Next(0, this.EmotionCoinsGrabSounds.Count)].FindByType<SoundPlayerNode>().First<SoundPlayerNode>();
                actionBuilder.Add(new BRITEVEX.Machines.Slots.Components.Actions.PlaySoundOnceAction(() => sound, true, true));
            }
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction UpdateCounterByReel(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            int indexReel)
        {
            HappyLionCrackItRespinFeatureModelDto featureModelDto = (HappyLionCrackItRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            // Reels not in the update list get a zero-length empty action, so the counter changes
            // only when a listed reel stops.
            if (featureModelDto.IndexReelForUpdateCounter.IndexOf(indexReel) != -1)
                return this.RespinIndicatorChangeText(featureModelDto.IsStart, featureModelDto.RespinCount, featureModelDto.TriggerRespinsCount, false);
            else
                return new EmptyIntervalAction(0);
        }
    }
}
