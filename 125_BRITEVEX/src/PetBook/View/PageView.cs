/*
 * Drives one pet book page's widgets. The constructor finds that page's counters, progress bar and
 * state machines in a popup tree by names built from artId, and the public methods push new values
 * into them. Plain updates set text or bar values directly.
 * AnimateFreeSpinsCounterAndDuplicatesMeter plays the free spins counter animation and fills the
 * duplicates bar to its maximum, waits for the completion state, then empties the bar with a new
 * size. The merit widgets are optional, and each merit call checks for them first.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.PetBook.View
{
    public class PageView
    {
        /// <summary>
        /// Counter _0 shows the current free spins value, while counter _1 receives the incoming
        /// value during the "play" animation.
        /// </summary>
        private readonly BitmapTextNode _freeSpinsCounter;
        private readonly BitmapTextNode _freeSpinsNewCounter;
        private readonly ProgressBarNode _duplicatesMeter;
        private readonly ControlNode _finalProgressAnimation;
        private readonly ControlNode _processProgressAnimation;
        private readonly ControlNode _freeSpinsStateMachine;
        private readonly ControlNode _completeCountStateMachine;
        private readonly ControlNode _completeCounterSuffix;
        private readonly BitmapTextNode _meritsCounter;
        private readonly ControlNode _pageGlowStateMachine;


        /// <summary>
        /// Node names include artId, so for artId "3" the lookups are "fs_page_3_counter_0",
        /// "progress_bar_3", "merit_page_3" and so on. The two bar animations are searched under
        /// the bar node rather than the whole popup.
        /// </summary>
        public PageView(ControlNode popupControlNode, string artId)
        {
            _freeSpinsCounter = popupControlNode.BfSearch<
                BitmapTextNode>($"fs_page_{artId}_counter_0");
            _freeSpinsNewCounter = popupControlNode.BfSearch<
                BitmapTextNode>($"fs_page_{artId}_counter_1");
            _freeSpinsStateMachine = popupControlNode.BfSearch<
                ControlNode>($"free_spins_num_page_{artId}");
            _duplicatesMeter = popupControlNode.BfSearch<
                ProgressBarNode>($"progress_bar_{artId}");
            _finalProgressAnimation = _duplicatesMeter.BfSearch<
                ControlNode>("bar_end");
            _processProgressAnimation = _duplicatesMeter.BfSearch<
                ControlNode>("progress_bg_anim");
            _completeCountStateMachine = popupControlNode.BfSearch<
                ControlNode>($"merit_page_{artId}");

            // The merit text and suffix are looked up only when the merit badge was found;
            // otherwise both stay null.
            if (_completeCountStateMachine != null)
            {
                _meritsCounter = _completeCountStateMachine.BfSearch<BitmapTextNode>("txt_merit");
                _completeCounterSuffix = _completeCountStateMachine.BfSearch<ControlNode>("txt_counter");
            }

            _pageGlowStateMachine = popupControlNode.BfSearch<
                ControlNode>($"glow_page_{artId}");
        }

        /// <summary>
        /// Posts the badge state before changing the number, and does nothing unless the badge was
        /// found and is initialized.
        /// </summary>
        public void UpdateCompleteCounter(int meritsCount, string meritsBadgeState)
        {
            if (_completeCountStateMachine != null && _completeCountStateMachine.IsInitialized)
            {
                _completeCountStateMachine.PostStateMachineEvent(meritsBadgeState);
                _meritsCounter.ChangeText(meritsCount.ToString());

                if (_completeCounterSuffix != null)
                {
                    // Exactly 1 picks "time"; 0 and every other count pick "times".
                    var suffixState = meritsCount == 1
                        ? "time"
                        : "times";

                    _completeCounterSuffix.PostStateMachineEvent(suffixState);
                }
            }
        }

        /// <summary>
        /// Chooses the badge event from the old and new counts. A new count of 0 gives "default",
        /// as with (0, 5). Equal counts such as (3, 3) give "static". A first merit from zero, prev
        /// 0 to next 2, gives "anim". Any other change, up or down, such as 2 to 4 or 4 to 1, gives
        /// "twink".
        /// </summary>
        public string GetCompleteCounterState(int nextMeritsCount, int prevMeritsCount)
        {
            if (nextMeritsCount == 0)
            {
                return "default";
            }
            if (prevMeritsCount == nextMeritsCount)
            {
                return "static";
            }
            if (prevMeritsCount == 0 && nextMeritsCount != prevMeritsCount)
            {
                return "anim";
            }
            if (prevMeritsCount != nextMeritsCount)
            {
                return "twink";
            }
            return "default";
        }

        public void Glow()
        {
            _pageGlowStateMachine.PostStateMachineEvent("play");
        }

        /// <summary>
        /// The counter animation task is started without being awaited, so it runs alongside the
        /// bar fill. The bar is filled to its current maximum and the method waits for
        /// "progress_complete". Only then is the bar reset to value 0 with duplicatesMeterSize as
        /// the new maximum.
        /// </summary>
        public async Task AnimateFreeSpinsCounterAndDuplicatesMeter(int freeSpinsCount, int duplicatesMeterSize)
        {
            AnimateFreeSpinsCounter(freeSpinsCount);
            await BuildProgressBarAnimation(_duplicatesMeter.Numeric.Max);

            await _processProgressAnimation.PostStateMachineEventAsync("progress_complete");

            _duplicatesMeter.Numeric.SetValues(0, 0, duplicatesMeterSize);
        }

        /// <summary>
        /// The new value goes into counter _1 before "play" so the animation shows it. Counter _0
        /// gets the same value once the animation finishes, which leaves both counters in step.
        /// </summary>
        private async Task AnimateFreeSpinsCounter(int freeSpinsCount)
        {
            _freeSpinsNewCounter.ChangeText(freeSpinsCount);

            await _freeSpinsStateMachine.PostStateMachineEventAsync("play");

            _freeSpinsCounter.ChangeText(freeSpinsCount);
        }

        /// <summary>
        /// Returns without animating when the bar already holds to or more, so the bar-end effect
        /// plays only when the bar actually moves.
        /// </summary>
        public async Task BuildProgressBarAnimation(float to)
        {
            if (_duplicatesMeter.Numeric.Value >= to)
            {
                return;
            }

            AbstractAction animateProgressBarAction =
                ActionHelpers.GetAnimateProgressBarValueAction(_duplicatesMeter, _duplicatesMeter.Numeric.Value, to);

            // Posting "default" before "anim" restarts the background animation from its beginning
            // even if it was already in "anim".
            _processProgressAnimation.PostStateMachineEvent("default");
            _processProgressAnimation.PostStateMachineEvent("anim");

            await _duplicatesMeter.StartActionAsync(animateProgressBarAction);

            // The bar-end effect is restarted the same way, and only after the fill action has
            // completed.
            _finalProgressAnimation.PostStateMachineEvent("default");
            _finalProgressAnimation.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Sets the bar directly with no animation, and is skipped while the bar is missing or not
        /// initialized.
        /// </summary>
        public void UpdateDuplicateMeter(int duplicatesMeterProgress, int duplicatesMeterSize)
        {
            if (_duplicatesMeter != null && _duplicatesMeter.IsInitialized)
            {
                _duplicatesMeter.Numeric.SetValues(0, duplicatesMeterProgress, duplicatesMeterSize);
            }
        }

        /// <summary>
        /// Returns the counter state machine to "default" and writes the value straight into
        /// counter _0, without the "play" animation.
        /// </summary>
        public void UpdateFreeSpinsCounter(int freeSpinsCount)
        {
            if (_freeSpinsCounter != null && _duplicatesMeter.IsInitialized)
            {
                _freeSpinsStateMachine.PostStateMachineEvent("default");
                _freeSpinsCounter.ChangeText(freeSpinsCount.ToString());
            }
        }
    }
}
