/*
 * Shows and hides a tooltip for one widget node by calling the caller's show and hide actions in
 * response to touch and hover events. A touch opens it and adds a touch hook; the hook's Canceled
 * event closes it. Hovering in opens it and hovering out closes it. The _opened flag stops show or
 * hide from repeating.
 */
using System;
using BRITEVEX.CommonViews.Items;
using Monosyne.Events;
using V3 = Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using WNode = Monosyne.Scene.V3.Widgets.WidgetNode;

namespace BRITEVEX.Pachinko.API.Tooltip
{
    public class PachinkoPinTooltip : IPachinkoPinTooltip
    {
        private readonly WNode _target;
        private readonly Action _showAction;
        private readonly Action _hideAction;
        private readonly TouchHook _touchHook;
        private bool _opened;
        private bool _disposed;

        public PachinkoPinTooltip(WNode target, Action showAction, Action hideAction, TouchHook.Factory touchHookFactory)
        {
            _target = target;
            _showAction = showAction;
            _hideAction = hideAction;
            _touchHook = touchHookFactory(target.Id, null);
            _touchHook.Canceled += HideTooltip;

            Enable();
        }

        public void Enable()
        {
            if (_disposed)
                return;

            // Unsubscribing before subscribing leaves exactly one handler per event, even after
            // repeated Enable calls, including the one in the constructor.
            _target.TouchEvent -= HandleClick;
            _target.EventOccured -= HandleHover;
            _target.TouchEvent += HandleClick;
            _target.EventOccured += HandleHover;
        }

        public void Disable()
        {
            _target.TouchEvent -= HandleClick;
            _target.EventOccured -= HandleHover;

            // Disabling while open also closes the tooltip and removes the touch hook.
            if (_opened)
                HideTooltip();
        }

        private void HandleClick(WNode node, AbstractTouchEvent e)
        {
            // Only a TouchEvent opens the tooltip, and a touch while it is open is ignored, so Add
            // is not repeated.
            if (!(e is TouchEvent) || _opened)
                return;

            _touchHook.Add();
            ShowTooltip();
        }

        private void HandleHover(WNode node, Event e)
        {
            var hoverEvent = e as HoverEvent;
            if (hoverEvent == null)
                return;

            // A repeated hover in while open, or a hover out while closed, does nothing.
            if (hoverEvent.Hover && !_opened)
            {
                ShowTooltip();
                return;
            }

            if (!hoverEvent.Hover && _opened)
                HideTooltip();
        }

        private void ShowTooltip()
        {
            _showAction();
            _opened = true;
        }

        private void HideTooltip()
        {
            // Runs on the hook's Canceled event, on hover out and from Disable, so the hook is
            // removed however the tooltip was opened.
            _touchHook.Remove();
            _hideAction();
            _opened = false;
        }

        public void Dispose()
        {
            Disable();
            _touchHook.Canceled -= HideTooltip;
            _touchHook.Dispose();
            // From here on, Enable returns without subscribing.
            _disposed = true;
        }

        public delegate IPachinkoPinTooltip Factory(WNode target, Action showAction, Action hideAction);
    }
}
