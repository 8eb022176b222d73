/*
 * Drives the stop of all reels of one engine, deciding per reel whether anticipation shows and
 * arming the bonus icon twinkle. Build resets the per-icon IsLocked and AllAttempts state. It then
 * queues the stop-blink reset, the reel stop sound, one stop action per reel, a wait for the slot
 * to stop and the sound clean-up. CollectParams updates that state reel by reel in ascending
 * order, so each decision depends on earlier reels. Each XinFuReelStopAction is paired with
 * GelReelBlinkAction.
 */
using System;
using BRITEVEX.Machines.Slots.Config;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Vibration;
using BRITEVEX.SlotEventDispatcher;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using Monosyne.Scene.V3;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot.Animations
{
    internal class XinFuSlotStopAction : BonusBlinkSlotStopAction
    {
        public XinFuSlotStopAction(ReelEngine engine, List<List<int>> viewReels, ISlotEventDispatcher slotEventDispatcher, 
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds, 
            IReelAnimationActivator anticipatorActivators, IEnumerable<int> bonusIcons) : base(engine, viewReels, slotEventDispatcher, spinConfig, anticipationConfig, sounds, anticipatorActivators, bonusIcons)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            // Both arrays are rebuilt on every Build, one slot per anticipation icon, so locks and
            // counters never carry over from a previous spin.
            IsLocked = new bool[AnticipationConfig.AnticipationIcons.Length];
            AllAttempts = new int[AnticipationConfig.AnticipationIcons.Length];

            var actions = new List<AbstractIntervalAction>();
            actions.Add(GetStopBlinkAction());
            actions.Add(new ReelStopSoundAction(Engine, Sounds.GetStopReelSounds()));
            // Ascending order matters because CollectParams accumulates AllAttempts and IsLocked
            // across these calls.
            for (var i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                var parameters = CollectParams(i);
                actions.Add(CreateReelStopAction(i, parameters));
            }
            actions.Add(new WaitForSlotStop(Engine));
            actions.Add(new StopSoundAction(Sounds.GetReelAccelerationSound()));
            actions.Add(new FadeStopSoundAction(Sounds.GetStartSpinSound()));

            return new SeriesAction(actions);
        }

        protected override ReelStopParams CollectParams(int reel)
        {
            var showAnticipation = false;
            AbstractIntervalAction delayAction = new EmptyIntervalAction();
            // With anticipation off, only the stop delay is set and the per-icon state is left
            // untouched.
            if (!SpinConfig.UseAnticipation)
            {
                return new ReelStopParams(SpinConfig.SpinStopDelay, delayAction);
            }
            var attemps = CalculateSuccessAttempts(reel);
            var needShowAnticipation = false;
            for (var i = 0; i < AnticipationConfig.AnticipationIcons.Length; i++)
            {
                var iconIsLast = AnticipationConfig.AnticipationReels[i].Contains(reel);
                if (iconIsLast)
                {
                    AllAttempts[i]++;
                }
                var iconOnReel = ViewReels[reel].Contains(AnticipationConfig.AnticipationIcons[i]);
                if (iconOnReel)
                {
                    attemps[i]++;
                }
                // Parsed as IsLocked[i] || (iconIsLast && ...). Length - AllAttempts[i] +
                // attemps[i] adds the anticipation reels still to come to the hits in attemps.
                // Example: 5 anticipation reels, AllAttempts 3 and attemps 0 give 2, under a
                // minimum of 3, so the icon locks.
                var notReachedMinIcons = IsLocked[i] || iconIsLast && AnticipationConfig.AnticipationReels[i].Length - AllAttempts[i] + attemps[i] < AnticipationConfig.MinIconsForWin[i];
                // Anticipation is requested when any icon that is still not locked shows on this
                // reel. Once locked, an icon stays locked for the rest of the Build.
                needShowAnticipation |= !notReachedMinIcons & iconOnReel;
                if (!IsLocked[i] & notReachedMinIcons)
                {
                    IsLocked[i] = true;
                }
            }
            return new ReelStopParams(SpinConfig.SpinStopDelay, showAnticipation, needShowAnticipation, delayAction);
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            // The last argument holds one flag per view reel saying whether that reel shows any
            // bonus icon; XinFuReelStopAction uses it to pick the sound set.
            return new SeriesAction(new XinFuReelStopAction(Engine, reel, ViewReels[reel], parameters.Delay, parameters.ShowAnticipator,
                    AnticipationConfig, parameters.AddAccelerationFromNextReel, Sounds, AnticipatorActivators, ViewReels.Select(viewReel => viewReel.Intersect(BonusIcons).Any()).ToArray()),
                    GelReelBlinkAction(reel, parameters));
        }

        /// <summary>
        /// Returns an empty action when no anticipator shows on the reel, or when none of its bonus
        /// icons has a ControlNode as first child. Otherwise each such icon gets a step that
        /// subscribes a one-shot ReelStoped handler. When this reel stops, the handler sets the
        /// icon to "twink" and dispatches an anticipation vibration. The node is also recorded in
        /// AffectedIcons.
        /// </summary>
        protected override AbstractIntervalAction GelReelBlinkAction(int reel, ReelStopParams parameters)
        {
            AbstractIntervalAction result = new EmptyIntervalAction();
            if (!parameters.ShowAnticipator)
            {
                return result;
            }
            var actions = new List<AbstractIntervalAction>();
            var bonusIconsInReel = ViewReels[reel].Intersect(BonusIcons);
            foreach (var bonusIcon in bonusIconsInReel)
            {
                var icon = _engine.IconModel.Icon(reel, bonusIcon, false);
                var iconSceneObject = icon.Children[0] as ControlNode;
                if (iconSceneObject != null)
                {
                    Action<int> onReelDirectionChange = null;
                    onReelDirectionChange = (r) =>
                    {
                        if (r != reel) return;
                        Engine.ReelStoped -= onReelDirectionChange;
                        iconSceneObject.PostStateMachineEvent("twink");
                        SlotEventDispatcher.Dispatch(new VibrationActionEvent(VibrationTypes.Anticipation));
                    };
                    Action<int> onReelDirectionChangeCls = onReelDirectionChange;
                    actions.Add(new FuncIntervalAction(() => { Engine.ReelStoped += onReelDirectionChangeCls; }));
                    AffectedIcons.Add(iconSceneObject);
                }
            }

            if (!actions.Any())
            {
                return result;
            }

            return new SeriesAction(actions);
        }
    }
}
