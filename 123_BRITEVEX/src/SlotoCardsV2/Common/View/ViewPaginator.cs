/*
 * Binds a back button and a next button to a list paginator over a fixed array of items. A click
 * only asks the paginator to move, and only when it can move that way and the optional
 * switchAllowed check agrees. The paginator's CurrentChanged event then raises SwitchClicked with
 * the new item and refreshes which arrows are visible. Initialize must be called once before use,
 * and Dispose detaches every handler it attached.
 */
using System;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Utils;

namespace BRITEVEX.SlotoCardsV2.Common.View
{
    public class ViewPaginator<T> : IDisposable
    {
        private IPaginator<T>  _paginator;
        private ButtonNode _back;
        private ButtonNode _next;
        private Func<bool> _switchAllowed;

        public event Action<T> SwitchClicked = _ => {};

        public T Current => _paginator.Current;

        public void Initialize(T[] items, int initialIndex, ButtonNode back, ButtonNode next, Func<bool> switchAllowed = null)
        {
            if (_paginator != null)
            {
                // A second Initialize would attach the button handlers a second time, so it is
                // refused.
                throw new InvalidOperationException("Paginator has been initialized already.");
            }
            _paginator = new ListPaginator<T>(items, initialIndex);

            _back = back;
            _next = next;
            // Without a callback, every switch is allowed.
            _switchAllowed = switchAllowed ?? (() => true);

            _paginator.CurrentChanged += OnCurrentChanged;
            _back.Clicked += MoveBackwards;
            _next.Clicked += MoveForward;
            
            UpdateArrowState();
        }

        private void OnCurrentChanged()
        {
            SwitchClicked(_paginator.Current);
            UpdateArrowState();
        }

        /// <summary>
        /// An arrow is hidden whenever there is nothing in its direction; for example, the back
        /// button is hidden at the first item.
        /// </summary>
        private void UpdateArrowState()
        {
            _back.Hidden = !_paginator.CanMoveBackwards;
            _next.Hidden = !_paginator.CanMoveForward;
        }

        private void MoveForward()
        {
            if (_paginator.CanMoveForward && _switchAllowed())
            {
                _paginator.MoveForward();
            }
        }

        private void MoveBackwards()
        {
            if (_paginator.CanMoveBackwards && _switchAllowed())
            {
                _paginator.MoveBackwards();
            }
        }

        public void Dispose()
        {
            // Each detach is guarded, so calling Dispose before Initialize does nothing.
            if (_paginator != null)
            {
                _paginator.CurrentChanged -= OnCurrentChanged;
            }
            if (_back != null)
            {
                _back.Clicked -= MoveBackwards;
            }
            if (_next != null)
            {
                _next.Clicked -= MoveForward;
            }
        }
    }
}
