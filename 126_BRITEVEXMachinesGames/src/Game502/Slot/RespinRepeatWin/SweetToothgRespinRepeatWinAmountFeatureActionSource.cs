/*
 * Drives the respin counter display inside the "explosion" scene node. OnInitialize caches the
 * node references, and every later method reads them, so it must run first. The recovery path and
 * the per-spin path both build a series of instant actions. These show the messenger node, write
 * the respin count into an animated pair and a static pair of text nodes, and switch both
 * containers to a singular or plural state. Per-reel counter updates are left as a zero-length
 * action.
 */
using System;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.AnimationActions.StateMachine;
using Monosyne.Lists;
using Monosyne.Ext.Utils.Views;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Games.Game502.Slot.RespinRepeatWin
{
    class SweetToothgRespinRepeatWinAmountFeatureActionSource : RespinRepeatWinAmountFeatureActionSource
    {
        /// <summary>
        /// Animated left and right count texts, found under the "free_spin_anim" container.
        /// </summary>
        AbstractNode _leftTextNode;
        AbstractNode _rightTextNode;
        /// <summary>
        /// Static left and right count texts, found under the "free_spin" container.
        /// </summary>
        AbstractNode _fsCounterLeft;
        AbstractNode _fsCounterRight;
        /// <summary>
        /// Messenger is the "explosion" node. The two containers below are searched under it, not
        /// under the root scene.
        /// </summary>
        ControlNode _freeSpinsContainer;
        ControlNode _messenger;
        ControlNode _animFreeSpinsContainer;
        /// <summary>
        /// The lookups are chained, so each search depends on the node found before it.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            var rootScene = featureInitializeContext.RootScene;
            _messenger = rootScene.BfSearch<ControlNode>("explosion");
            _freeSpinsContainer = _messenger.BfSearch<ControlNode>("free_spin");
            _animFreeSpinsContainer = _messenger.BfSearch<ControlNode>("free_spin_anim");
            _leftTextNode = _animFreeSpinsContainer.FindById<AbstractNode>("numm_fs_anim_left");
            _rightTextNode = _animFreeSpinsContainer.FindById<AbstractNode>("numm_fs_anim_right");
            _fsCounterLeft = _freeSpinsContainer.FindById<AbstractNode>("numm_fs_static_left");
            _fsCounterRight = _freeSpinsContainer.FindById<AbstractNode>("numm_fs_static_right");
        }

        /// <summary>
        /// The DTO is read with a plain cast. When it is null, only the final "show" state change
        /// is added.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var currentFeatureViewDto = (CashSlotRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            if (currentFeatureViewDto != null)
            {
                // The messenger goes to "showCG" before the counts are written. The series ends
                // with "show" at the bottom of this method.
                actionBuilder.Add(new FuncIntervalAction(() =>
                {
                    _messenger.ToState("showCG");
                }));
                // The count is read from the captured DTO when each action runs.
                actionBuilder.Add(new FuncIntervalAction(() => _leftTextNode.ChangeText($"{currentFeatureViewDto.RespinCount}")));
                actionBuilder.Add(new FuncIntervalAction(() => _rightTextNode.ChangeText($"{currentFeatureViewDto.RespinCount}")));
                actionBuilder.Add(new FuncIntervalAction(() => _fsCounterLeft.ChangeText($"{currentFeatureViewDto.RespinCount}")));
                actionBuilder.Add(new FuncIntervalAction(() => _fsCounterRight.ChangeText($"{currentFeatureViewDto.RespinCount}")));
                // A count of 1 selects "fs_one". Any other value, including 0, selects "fs_many".
                actionBuilder.Add(new FuncIntervalAction(() => _freeSpinsContainer.ToState(currentFeatureViewDto.RespinCount == 1 ? "fs_one" : "fs_many")));
                actionBuilder.Add(new FuncIntervalAction(() => _animFreeSpinsContainer.ToState(currentFeatureViewDto.RespinCount == 1 ? "fs_one" : "fs_many")));
            }

            // This step is added in both branches and goes through the messenger's state machine
            // getter, unlike the ToState calls above.
            actionBuilder.Add(new ChangeStateAction("show", () => _messenger.StateMachine, false));
            return actionBuilder.Build();

        }


        /// <summary>
        /// isStart and allReelStoped affect only the optional "show" step. Every other step runs
        /// for each call.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction RespinIndicatorChangeText(bool isStart, int respinCount, bool allReelStoped)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(new FuncIntervalAction(() =>
            {
                _messenger.ToState("showCG");
            }));
            actionBuilder.Add(new FuncIntervalAction(() => _leftTextNode.ChangeText(respinCount.ToString())));
            actionBuilder.Add(new FuncIntervalAction(() => _rightTextNode.ChangeText(respinCount.ToString())));
            actionBuilder.Add(new FuncIntervalAction(() => _fsCounterLeft.ChangeText(respinCount.ToString())));
            actionBuilder.Add(new FuncIntervalAction(() => _fsCounterRight.ChangeText(respinCount.ToString())));
            // The "show" step is added only for a non-start spin with reels not all stopped and a
            // count of exactly 3. From EachSpinSetFunc, which passes false for allReelStoped, a
            // count of 3 on a non-start spin adds it. The same count with isStart true does not.
            if (!isStart && !allReelStoped && respinCount == 3)
                actionBuilder.Add(new FuncIntervalAction(() => _messenger.ToState("show")));
            // As in recovery, a count of 1 selects "fs_one" and any other value selects "fs_many".
            actionBuilder.Add(new FuncIntervalAction(() => _freeSpinsContainer.ToState(respinCount == 1 ? "fs_one" : "fs_many")));
            actionBuilder.Add(new FuncIntervalAction(() => _animFreeSpinsContainer.ToState(respinCount == 1 ? "fs_one" : "fs_many")));
            return actionBuilder.Build();
        }

        /// <summary>
        /// A zero-duration empty action, so stopping reels one by one leaves the counter unchanged.
        /// </summary>
        protected override AbstractIntervalAction UpdateCounterByReel(IFeatureBuilderViewInfo featureBuilderViewInfo, int indexReel)
        {
            return new Monosyne.Actions.Interval.EmptyIntervalAction(0f);
        }

        /// <summary>
        /// This path reads IsStart and RespinCount without a null check, so it expects a non-null
        /// CashSlotRespinFeatureModelDto.
        /// </summary>
        protected override Monosyne.Actions.Interval.AbstractIntervalAction EachSpinSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var currentFeatureViewDto = (CashSlotRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(RespinIndicatorChangeText(currentFeatureViewDto.IsStart, currentFeatureViewDto.RespinCount, false));
            // A sound is added only when the DTO asks for one and the EmotionCoinsGrabSounds list
            // exists and has entries.
            if (currentFeatureViewDto.IsPlayRandomSound && EmotionCoinsGrabSounds != null && EmotionCoinsGrabSounds.Count > 0)
            {
                // Next(0, Count) gives an index from 0 to Count - 1, so a list of 3 gives 0, 1 or
                // 2. The sound is chosen while the action is built. LINQ First throws if the
                // chosen entry has no SoundPlayerNode.
                var sound = EmotionCoinsGrabSounds[_random.Next(0, EmotionCoinsGrabSounds.Count)].FindByType<SoundPlayerNode>().First();
                actionBuilder.Add(new PlaySoundOnceAction(() => { return sound; }, true, true));
            }

            return actionBuilder.Build();
        }
    }
}
