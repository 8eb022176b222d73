/*
 * Builds the reel-stop animation for this game. Every reel gets its own StopReelAction, and all
 * reels run in one ParallelInterval. Reels listed in PearlISlandConstants.ScatterReels are marked
 * for a twink in their listed order, up to the first one whose view column lacks the value 1. Each
 * marked reel plays its twink only after its own stop finishes.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Actions
{
    #region using directives

    using System.Collections.Generic;
    using Machines.Slots.Components.Actions.FreeFall;
    using Machines.Slots.Components.Actions.Sounds;
    // using Machines.Slots.Games.Game352.Slot.EntranceScream; (a namespace the program does not hold; nothing of it is used here)
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame.Config;

    #endregion

    internal class PearlIslandSlotStopAction : SlotStopAction
    {
        public PearlIslandSlotStopAction(ReelEngine engine, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
            : base(engine, viewReels, config, sounds)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            var twinkableReelsMap = GetTwinkableScatterReelsMap();
            var reelStopActions = new List<AbstractIntervalAction>();

            // The map is sized from _viewReels.Count but indexed up to ReelCount here, so both
            // counts must match.
            for (int reel = 0; reel < _engine.ReelConfig.ReelCount; reel++)
            {
                int reelIdx = reel;

                if (twinkableReelsMap[reel])
                {
                    // The series makes the twink wait for this reel's stop, while the outer
                    // parallel lets the other reels stop at the same time.
                    reelStopActions.Add(new SeriesAction(
                        new StopReelAction(_engine, reelIdx, _viewReels[reelIdx], _config, _sounds),
                        GelReelTwinkAction(reelIdx)));
                }
                else
                {
                    reelStopActions.Add(new StopReelAction(_engine, reelIdx, _viewReels[reelIdx], _config, _sounds));
                }
            }

            return new ParallelInterval(reelStopActions);
        }

        /// <summary>
        /// Marks scatter reels only until the first miss. Example: if ScatterReels lists 0, 2 and
        /// 4, and the value 1 is in columns 0 and 4 but not in 2, only reel 0 is true. The loop
        /// breaks at reel 2 and never checks reel 4.
        /// </summary>
        private bool[] GetTwinkableScatterReelsMap()
        {
            var res = new bool[_viewReels.Count];

            foreach (var reel in PearlISlandConstants.ScatterReels)
            {
                if (!_viewReels[reel].Contains(1))
                {
                    break;
                }
                res[reel] = true;
            }

            return res;
        }

        private AbstractIntervalAction GelReelTwinkAction(int reel)
        {
            var soActions = new List<AbstractIntervalAction>();
            // The icon is taken from the icon model at position (reel, 1). Only its first child is
            // used, and only when that child is a ControlNode.
            var icon = _engine.IconModel.Icon(reel, 1);

            var scatterSound = _engine.IconModel.GetIconSound(11);
            var iconControlNode = icon.Children[0] as ControlNode;

            if (iconControlNode != null)
            {
                // Both events are posted in one step, default before twink, when the twink action
                // runs rather than when it is built.
                soActions.Add(new FuncIntervalAction(() =>
                {
                    iconControlNode.PostStateMachineEvent("default");
                    iconControlNode.PostStateMachineEvent("twink");
                }));
            }

            if (scatterSound != null)
            {
                // The sound is stopped and then played, so each twinking reel issues a fresh play
                // after a stop.
                soActions.Add(new StopSoundAction(scatterSound));
                soActions.Add(new PlaySoundAction(scatterSound));
            }

            // When there is neither a control node nor a sound, a zero-length EmptyIntervalAction
            // is returned rather than an empty ParallelInterval.
            return soActions.Count > 0 ? (AbstractIntervalAction)new ParallelInterval(
                soActions) : new EmptyIntervalAction(0f);
        }
    }
}
