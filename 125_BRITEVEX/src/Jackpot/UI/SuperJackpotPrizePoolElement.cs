/*
 * Wraps one prize pool's amount text and three caller-supplied display actions. UpdatePool writes
 * the formatted amount into the text node. Enable, EnableWithAnimation and Disable each run their
 * action only when IsEnabled actually changes. Repeated calls for the same state therefore do
 * nothing, and an enable action only runs after a Disable.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot.UI
{
    internal class SuperJackpotPrizePoolElement
    {
        #region Fields

        public readonly JackpotPoolType Type;
        private readonly BitmapTextNode _poolAmount;
        private readonly Action _disableAction;
        private readonly Action _enableAction;
        private readonly Action _enableWithAnimationAction;

        #endregion

        #region Properties

        public bool IsEnabled { get; private set; }

        #endregion

        #region Constructor

        public SuperJackpotPrizePoolElement(JackpotPoolType type, BitmapTextNode poolAmount, Action enableAction, Action enableWithAnimationAction, Action disableAction)
        {
            Type = type;
            _poolAmount = poolAmount;
            _enableAction = enableAction;
            _enableWithAnimationAction = enableWithAnimationAction;
            _disableAction = disableAction;
            // Starts enabled, so Enable and EnableWithAnimation do nothing until Disable has been
            // called at least once.
            IsEnabled = true;
        }

        #endregion

        public void UpdatePool(double amount)
        {
            // Overwrites the text on every call, with no check against the previous amount.
            _poolAmount.TextLineRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void Enable()
        {
            if (!IsEnabled)
            {
                IsEnabled = true;
                _enableAction();
            }
        }

        public void EnableWithAnimation()
        {
            if (!IsEnabled)
            {
                IsEnabled = true;
                _enableWithAnimationAction();
            }
        }

        public void Disable()
        {
            if (IsEnabled)
            {
                IsEnabled = false;
                _disableAction();
            }
        }
    }
}
