/*
 * Connects a back button and a next button to a paginator over an array. A click moves the
 * paginator only when a move exists in that direction and the extra switch predicate allows it.
 * The paginator's change event then raises SwitchClicked with the new current item and updates the
 * arrows. Instances come from the nested Builder, which wraps the array in a ListPaginator
 * starting at the given index.
 */
using Monosyne.Scene.V3.Widgets;
using System;
using SF.Common.Utils;

namespace BRITEVEX.SlotoCards.UI
{
    public class SlotoCardsPaginator<T> : IDisposable
    {
        public class Builder
        {
            private Func<bool> _switchAllowed;

            public Builder WithAdditionalAllow(Func<bool> switchAllowed)
            {
                _switchAllowed = switchAllowed;
                return this;
            }

            public SlotoCardsPaginator<T> Build(T[] list, int initialIndex, ButtonNode back, ButtonNode next)
            {
                return new SlotoCardsPaginator<T>(
                        new ListPaginator<T>(list, initialIndex),
                        back, next, _switchAllowed != null ? _switchAllowed : () => true);
            }
        }

        private readonly IPaginator<T> _paginator;

        private readonly ButtonNode _back;
        private readonly ButtonNode _next;

        private readonly Func<bool> _switchAllowed;

        public T CurrentViewModel => _paginator.Current;

        public event Action<T> SwitchClicked = a => { };

        protected SlotoCardsPaginator(IPaginator<T> paginator, ButtonNode back, ButtonNode next, Func<bool> switchAllowed)
        {
            _paginator = paginator;
            _back = back;
            _next = next;
            _switchAllowed = switchAllowed;

            _paginator.CurrentChanged += OnCurrentChanged;
            _back.Clicked += MoveBackwards;
            _next.Clicked += MoveForward;

            // Sets arrow visibility for the initial index; for example, index 0 hides the back
            // button.
            UpdateArrowState();
        }

        private void OnCurrentChanged()
        {
            // Raised for every change the paginator reports, not only changes started by these
            // buttons.
            SwitchClicked(_paginator.Current);
            UpdateArrowState();
        }

        private void UpdateArrowState()
        {
            _back.Hidden = !_paginator.CanMoveBackwards;
            _next.Hidden = !_paginator.CanMoveForward;
        }

        private void MoveForward()
        {
            // The predicate is only evaluated when a move is possible.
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
            _paginator.CurrentChanged -= OnCurrentChanged;
            _back.Clicked -= MoveBackwards;
            _next.Clicked -= MoveForward;
        }
    }
}
