/*
 * Wraps a bottom panel control's enable, disable and optional show callbacks and remembers the
 * last requested enabled state. While the hold action is not released, Enable and Disable only
 * record the state; the hold action is built with DisableItem and a restore step that reapplies
 * the recorded state. Hiding suppresses the enable and disable callbacks until Show, which calls
 * the show callback and reapplies the recorded state.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;
    using SF.Common.View;

    public class BottomPanelItem
    {
        private readonly Action _enable;

        private readonly Action _disable;

        private readonly Action _show;

        private readonly HoldAction _enableHoldAction;

        private bool _isHidden;

        /// <summary>
        /// Starts true and keeps the latest Enable or Disable request even when that request was
        /// not applied.
        /// </summary>
        private bool _isEnabled;

        public BottomPanelItem(Action enable, Action disable, Action show = null)
        {
            this._enable = enable;
            this._disable = disable;
            this._show = show;
            this._isEnabled = true;
            this._enableHoldAction = new HoldAction(
                this.DisableItem,
                () =>
                {
                    if (this._isEnabled)
                    {
                        this.Enable();
                    }
                    else
                    {
                        this.Disable();
                    }
                },
                false);
        }

        public virtual void Enable()
        {
            this._isEnabled = true;
            // E.g. Disable during a hold sets the flag to false without calling the disable
            // callback; that recorded false is what the restore lambda reapplies.
            if (this._enableHoldAction.IsReleased)
            {
                this.EnableItem();
            }
        }

        public virtual void Disable()
        {
            this._isEnabled = false;
            if (this._enableHoldAction.IsReleased)
            {
                this.DisableItem();
            }
        }

        public virtual void Show()
        {
            this._isHidden = false;
            this._show?.Invoke();
            if (this._isEnabled)
            {
                this.Enable();
            }
            else
            {
                this.Disable();
            }
        }

        public virtual void Hide()
        {
            // Hide only sets the flag and calls no callback, so the control is left as it is until
            // Show.
            this._isHidden = true;
        }

        public virtual void LockAndDisable()
        {
            this._enableHoldAction.Hold();
        }

        public virtual void Restore()
        {
            this._enableHoldAction.Release();
        }

        private void EnableItem()
        {
            // A null callback and the hidden flag both skip the call without error.
            if (this._enable != null && !this._isHidden)
            {
                this._enable();
            }
        }

        private void DisableItem()
        {
            if (this._disable != null && !this._isHidden)
            {
                this._disable();
            }
        }
    }
}
