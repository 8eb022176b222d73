/*
 * Shows the names of other players who won from a jackpot pool, one at a time. SetWinner takes
 * ClosedByWinner for a closed pool and Winner otherwise, and queues a name only if it is not the
 * player's and is newer than the last one shown. Regular names play for 18 seconds each in a
 * self-repeating loop. A final winner closes the element and shows once the queue drains to it. A
 * pool that closes with no newer winner shows a static final state instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Model;
using Monosyne.Ext;
using TtfTextNode = Monosyne.Scene.V3.Widgets.TtfTextNode;

namespace BRITEVEX.Jackpot.View.UI
{
    internal class JackpotWinnerElement
    {
        public bool IsClosed { get; private set; }
        public readonly JackpotPoolType Type;
        protected readonly ControlNode WinnerObject;
        private readonly Queue<string> _winnersToShow;
        private readonly TtfTextNode _winnerNameTxt;
        /// <summary>
        /// Set to the construction time, so winners timestamped before the element existed are
        /// never shown.
        /// </summary>
        private long _lastWinnerShownTimestamp;
        private bool _isAnimationShowingNow;
        private bool _isFinalWinnerQueued;
       
        public JackpotWinnerElement(JackpotPoolType type, ControlNode winnerObject, TtfTextNode winnerNameTxt)
        {
            Type = type;
            WinnerObject = winnerObject;
            _winnerNameTxt = winnerNameTxt;
            _lastWinnerShownTimestamp = DateTime.UtcNow.ToUnixTime();
            _winnersToShow = new Queue<string>();
            IsClosed = false;
        }

        public void SetWinner(JackpotPool pool)
        {
            if(!IsClosed)
                SetWinner(pool.Status == JackpotPoolStatus.Closed ? pool.ClosedByWinner : pool.Winner,
                    pool.Status == JackpotPoolStatus.Closed);
        }

        private void SetWinner(JackpotWinnerModel winner, bool isFinalWinner)
        {
            // With a last shown timestamp of 100, a winner at 90 is skipped and a winner at 120 is
            // queued. A skipped final winner still closes the pool through the else branch.
            if (winner != null && !winner.IsMe && winner.Timestamp > _lastWinnerShownTimestamp)
            {
                _lastWinnerShownTimestamp = winner.Timestamp;
                _winnersToShow.Enqueue(winner.Name);
                
                if (isFinalWinner)
                {
                    IsClosed = true;
                    _isFinalWinnerQueued = true;
                    // If an animation is running, this call does nothing; the loop in
                    // ShowWinnerAnimation reaches the final name once it is the only one left.
                    ShowFinalWinnerAnimation();
                }
                else
                {
                    ShowWinnerAnimation();
                }
            }
            else if (isFinalWinner)
            {
                SetClosedPrizePoolState();
            }
        }
        
        /// <summary>
        /// With queue [A, F] where F is final, A plays for 18 seconds. The recursive call then
        /// finds one name left with the final flag set and shows F.
        /// </summary>
        private async void ShowWinnerAnimation()
        {
            if (!_winnersToShow.Any())
                return;

            if (_isFinalWinnerQueued && _winnersToShow.Count == 1)
            {
                ShowFinalWinnerAnimation();
                return;
            }
            
            // Later calls made while an animation runs return here, and the running loop picks up
            // their names.
            if (!_isAnimationShowingNow)
            {
                _isAnimationShowingNow = true;
                await ShowWinner();
                _isAnimationShowingNow = false;
                ShowWinnerAnimation();
            }
        }

        /// <summary>
        /// The flag is not cleared afterwards, so no later animation can replace the final one.
        /// </summary>
        private void ShowFinalWinnerAnimation()
        {
            if (!_winnersToShow.Any())
                return;

            if (!_isAnimationShowingNow)
            {
                _isAnimationShowingNow = true;
                _winnerNameTxt.TextLineRenderer.Text = _winnersToShow.Dequeue().ToUpperInvariant();
                WinnerObject.PostStateMachineEvent("ShowFinalFadeIn");
            }
        }
        
        private Task ShowWinner()
        {
            var name = _winnersToShow.Dequeue();
            return ShowWinnerAnimation(name);
        }

        /// <summary>
        /// Override point for the per-winner animation; the base version shows the name in upper
        /// case and holds it for 18 seconds on the node's frame pulse.
        /// </summary>
        protected virtual Task ShowWinnerAnimation(string name)
        {
            _winnerNameTxt.TextLineRenderer.Text = name.ToUpperInvariant();
            WinnerObject.PostStateMachineEvent("ShowFadeIn");
            return GameTimer.Wait(TimeSpan.FromSeconds(18), WinnerObject.FramePulse);
        }

        /// <summary>
        /// Used when the pool closes without a newer final winner to name; the IsClosed check keeps
        /// the static state from being posted twice.
        /// </summary>
        private void SetClosedPrizePoolState()
        {
            if (!IsClosed)
            {
                IsClosed = true;
                WinnerObject.PostStateMachineEvent("ShowFinalWinnerStatic");
            }
        }
    }
}
