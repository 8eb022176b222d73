/*
 * Opens a tooltip on a target widget when it is touched or hovered. It closes it when the hover
 * ends, the touch hook cancels, the show task completes or the tooltip is disabled. _opened guards
 * against opening twice. _disposed stops both Enable and the late close after the show task once
 * Dispose has run. Showing and hiding are delegated to the two actions given at construction.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.CasinoGuard.Tooltips.View
{
    public class CasinoGuardTooltip : ICasinoGuardTooltip, IDisposable
    {
        private readonly WidgetNode _target;
        private readonly Func<Task> _showAction;
        private readonly Action _hideAction;
        private readonly TouchHook _touchHook;
        private bool _opened;
        private bool _disposed;

        public delegate ICasinoGuardTooltip Factory(
            WidgetNode target,
            Func<Task> showAction,
            Action hideAction);
        
        public CasinoGuardTooltip(
            WidgetNode target,
            Func<Task> showAction,
            Action hideAction,
            TouchHook.Factory touchHookFactory)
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
            {
                return;
            }
            
            // Removing before adding keeps repeated Enable calls from attaching each handler
            // twice.
            _target.TouchEvent -= HandleClick;
            _target.EventOccured -= HandleHover;
            _target.TouchEvent += HandleClick;
            _target.EventOccured += HandleHover;
        }

        public void Disable()
        {
            _target.TouchEvent -= HandleClick;
            _target.EventOccured -= HandleHover;
            
            if(_opened)
                HideTooltip();
        }
        
        private void HandleClick(WidgetNode node, AbstractTouchEvent e)
        {
            // Only a TouchEvent opens the tooltip here, and the touch hook is added only for
            // click-opened tooltips, before the show action starts.
            if (e is TouchEvent && !_opened)
            {
                _touchHook.Add();
                ShowTooltip();
            }
        }

        private void HandleHover(WidgetNode node, Event e)
        {
            if (!(e is HoverEvent hoverEvent))
            {
                return;
            }
            
            if (hoverEvent.Hover && !_opened)
            {
                ShowTooltip();
            }
            else if (!hoverEvent.Hover && _opened)
            {
                HideTooltip();
            }
        }

        private async void ShowTooltip()
        {
            // The flag is set before awaiting, so hover and touch events that arrive while the
            // show runs do not start a second one.
            _opened = true;

            await _showAction();

            // The tooltip lasts as long as the show task: when that task finishes and nothing has
            // closed the tooltip meanwhile, it is closed here.
            if (!_disposed && _opened)
            {
                HideTooltip();
            }
        }

        private void HideTooltip()
        {
            _touchHook.Remove();
            _hideAction();

            _opened = false;
        }

        public void Dispose()
        {
            Disable();

            _touchHook.Canceled -= HideTooltip;
            _touchHook.Dispose();
            _disposed = true;
        }
    }
}
