// Stand-in for the framework's paginator component (SF.Common.Utils.PaginatorComponent<T>): joins a paginator to a back
// and a next button; a click moves the paginator, tells which arrows apply (only back at the last item, only next at the
// first, both between) and raises SwitchClicked with the new current item.
using System;
using Monosyne.Scene.V3.Widgets;

namespace SF.Common.Utils
{
    public class PaginatorComponent<T>
    {
        private readonly IPaginator<T> _paginator;
        private readonly Action _showBackOnly;
        private readonly Action _showNextOnly;
        private readonly Action _showAll;

        public PaginatorComponent(IPaginator<T> paginator, AbstractButtonNode backButton, AbstractButtonNode nextButton,
            Action showBackOnly, Action showNextOnly, Action showAll)
        {
            _paginator = paginator;
            _showBackOnly = showBackOnly;
            _showNextOnly = showNextOnly;
            _showAll = showAll;
            backButton.Clicked += OnBackClicked;
            nextButton.Clicked += OnNextClicked;
            UpdateArrows();
        }

        public event Action<T> SwitchClicked;

        public T CurrentViewModel => _paginator.Current;

        private void OnBackClicked()
        {
            if (!_paginator.CanMoveBackwards)
                return;
            _paginator.MoveBackwards();
            OnSwitched();
        }

        private void OnNextClicked()
        {
            if (!_paginator.CanMoveForward)
                return;
            _paginator.MoveForward();
            OnSwitched();
        }

        private void OnSwitched()
        {
            UpdateArrows();
            SwitchClicked?.Invoke(_paginator.Current);
        }

        private void UpdateArrows()
        {
            if (_paginator.CanMoveBackwards && _paginator.CanMoveForward)
                _showAll?.Invoke();
            else if (_paginator.CanMoveBackwards)
                _showBackOnly?.Invoke();
            else if (_paginator.CanMoveForward)
                _showNextOnly?.Invoke();
        }
    }
}
