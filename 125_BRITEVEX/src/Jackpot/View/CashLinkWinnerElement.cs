/*
 * Shows the names of other players' recent jackpot wins, one name per "show" animation. SetWinner
 * keeps only wins that are newer than the last one seen and queues them while the element is
 * visible. ShowWinnerAnimation then plays the queued names one at a time.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.Jackpot.API.Model;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using TtfTextNode = Monosyne.Scene.V3.Widgets.TtfTextNode;

namespace BRITEVEX.Jackpot.View
{
    internal class CashLinkWinnerElement
    {
        public readonly string Type;
        protected readonly ControlNode WinnerObject;
        private readonly TtfTextNode _winnerNameTxt;
        private bool _isAnimationShowingNow;
        private long _lastWinnerShownTimestamp;
        private readonly Queue<string> _winnersToShow;

        public CashLinkWinnerElement(string type, ControlNode winnerObject, TtfTextNode winnerNameTxt)
        {
            Type = type;
            WinnerObject = winnerObject;
            _winnerNameTxt = winnerNameTxt;
            // Starting at construction time means wins stamped before this element existed are
            // never shown. This value and JackpotWinnerModel.Timestamp must use the same time
            // unit.
            _lastWinnerShownTimestamp = DateTime.UtcNow.ToUnixTime();
            _winnersToShow = new Queue<string>();
        }

        public void SetWinner(JackpotWinnerModel winner)
        {
            if (winner != null && !winner.IsMe && winner.Timestamp > _lastWinnerShownTimestamp)
            {
                // Advanced even when the object is hidden, so a win that arrives while hidden is
                // dropped and never replayed later.
                _lastWinnerShownTimestamp = winner.Timestamp;
                if (WinnerObject.Visible)
                {
                    _winnersToShow.Enqueue(winner.Name);
                    ShowWinnerAnimation();
                }
            }
        }

        /// <summary>
        /// If an animation is already running, the call returns and the queued name waits. The
        /// running call recurses after its await and dequeues the next name. For example, with two
        /// arrivals during one animation, the second name shows right after the first "show"
        /// finishes.
        /// </summary>
        private async void ShowWinnerAnimation()
        {
            if (!_winnersToShow.Any())
            {
                return;
            }

            if (!_isAnimationShowingNow)
            {
                _isAnimationShowingNow = true;
                _winnerNameTxt.TextLineRenderer.Text = _winnersToShow.Dequeue().ToUpperInvariant();
                await WinnerObject.PostStateMachineEventAsync("show");
                _isAnimationShowingNow = false;
                ShowWinnerAnimation();
            }
        }
    }
}
