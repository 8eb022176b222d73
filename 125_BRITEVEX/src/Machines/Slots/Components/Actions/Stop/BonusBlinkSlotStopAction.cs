/*
 * Extends the slot stop so that bonus symbols blink and a vibration event is sent as each reel
 * stops with its anticipator shown. Every icon set blinking is recorded in AffectedIcons.
 * GetStopBlinkAction posts default to those icons and empties the list. That reset runs after the
 * whole stop, and again whenever an anticipator is stopped for an anticipation icon that is a
 * bonus id. Reel stops fill the list and either reset drains it.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
    /// <summary>
    /// Stop action with blink bonus symbol animation
    /// </summary>
    internal class BonusBlinkSlotStopAction : SlotStopAction
    {
        protected readonly ISlotEventDispatcher SlotEventDispatcher;
        protected readonly ReelEngine _engine;
        protected readonly List<List<int>> _viewReels;
        protected readonly IAnticipationConfig _anticipationConfig;

        protected readonly IEnumerable<int> BonusIcons;
        /// <summary>
        /// Shared by every reel's blink step and the reset actions; icons added by a reel stop stay
        /// listed until a reset runs.
        /// </summary>
        protected List<ControlNode> AffectedIcons;

        internal BonusBlinkSlotStopAction(ReelEngine engine, List<List<int>> viewReels, ISlotEventDispatcher slotEventDispatcher, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators, IEnumerable<int> bonusIcons)
            : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivators)
        {
            _engine = engine;
            _viewReels = viewReels;
            SlotEventDispatcher = slotEventDispatcher;
            _anticipationConfig = anticipationConfig;
            BonusIcons = bonusIcons;
            AffectedIcons = new List<ControlNode>();
        }

        /// <summary>
        /// The reset follows the base stop, so icons still blinking when all reels have stopped
        /// return to default.
        /// </summary>
        protected override AbstractIntervalAction Build()
        {
            return new SeriesAction(
                base.Build(),
                GetStopBlinkAction()
            );
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            return new SeriesAction(
                base.CreateReelStopAction(reel, parameters),
                GelReelBlinkAction(reel, parameters)
            );
        }


        /// <summary>
        /// Returns an empty action when this reel's anticipator is off. Otherwise it blinks each id
        /// in this reel's view that is also a bonus id. Intersect yields distinct values, so a
        /// bonus id shown twice on the reel is handled once.
        /// </summary>
        protected virtual AbstractIntervalAction GelReelBlinkAction(int reel, ReelStopParams parameters)
        {
            AbstractIntervalAction action = new EmptyIntervalAction();
            if (!parameters.ShowAnticipator)
            {
                return action;
            }
            var actionsList = new List<AbstractIntervalAction>();
            foreach (var bonusIcon in _viewReels[reel].Intersect(BonusIcons))
            {
                var iconSceneObject = _engine.IconModel.Icon(reel, bonusIcon).Children[0] as ControlNode;
                // Only a ControlNode first child of the node IconModel returns can blink; other
                // nodes are skipped and not recorded for reset.
                if (iconSceneObject != null)
                {
                    actionsList.Add(GetTwinkAction(reel, iconSceneObject));
                    AffectedIcons.Add(iconSceneObject);
                }
            }
            // With no bonus icons found, the empty action is kept, so the reel stop still gets a
            // completed follow-up.
            if (actionsList.Count > 0)
            {
                action = new ParallelInterval(actionsList);
            }
            return action;
        }

        /// <summary>
        /// Posts twink to the icon's state machine and dispatches the vibration event, the two
        /// running in parallel.
        /// </summary>
        protected virtual AbstractIntervalAction GetTwinkAction(int reel, ControlNode iconSceneObject)
        {
            return new ParallelInterval(
                new FuncIntervalAction(() => { iconSceneObject.PostStateMachineEvent("twink"); }, true),
                new DispatchEventAction(SlotEventDispatcher, new Machines.Slots.Games.Common.Vibration.VibrationActionEvent(4), true)
            );
        }

        /// <summary>
        /// The reset is appended only when the base produced stop actions for this index and
        /// AnticipationIcons[index] is one of the bonus ids.
        /// </summary>
        protected override IEnumerable<AbstractIntervalAction> StopAnticipatorForIndex(int index, int count)
        {
            var actions = base.StopAnticipatorForIndex(index, count).ToList();
            if (actions.Count > 0 && BonusIcons.Contains(_anticipationConfig.AnticipationIcons[index]))
            {
                actions.Add(GetStopBlinkAction());
            }
            return actions;
        }

        /// <summary>
        /// AffectedIcons is read when the action runs, not when it is built, so it resets whatever
        /// icons have been added up to then.
        /// </summary>
        protected virtual AbstractIntervalAction GetStopBlinkAction()
        {
            return new FuncIntervalAction(() =>
            {
                foreach (var node in AffectedIcons)
                {
                    node.PostStateMachineEvent("default");
                }
                AffectedIcons.Clear();
            }, true);
        }

    }
}
