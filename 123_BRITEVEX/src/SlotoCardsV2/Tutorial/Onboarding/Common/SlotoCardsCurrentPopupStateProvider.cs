/*
 * Tracks which popup is on top by keeping a stack of popup-open events fed by the popup event
 * aggregator. Opening a popup pushes an entry, closing unwinds to the named popup and removes it,
 * and each push or pop raises OnPopupStateChanged for listeners such as the root onboarding
 * presenter. CurrentPopupType and GetPopupAdditionalData read only the top entry. Subscription
 * starts in the constructor and ends in Dispose.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    class SlotoCardsCurrentPopupStateProvider : ISlotoCardsCurrentPopupProvider, ISlotoCardsCurrentPopupStateObserver, IDisposable
    {
        private readonly ISlotoCardsPopupEventAggregator _popupEventAggregator;
        /// <summary>
        /// Starts with an empty handler so raising it needs no null check.
        /// </summary>
        public event Action OnPopupStateChanged = () => { };

        public SlotoCardsCurrentPopupStateProvider(ISlotoCardsPopupEventAggregator popupEventAggregator)
        {
            _popupEventAggregator = popupEventAggregator;
            Subscribe();
        }

        private readonly Stack<SlotoCardsPopupEventData> _popupsStack = new Stack<SlotoCardsPopupEventData>();

        /// <summary>
        /// Reads the top entry; an empty stack yields None here and null from
        /// GetPopupAdditionalData.
        /// </summary>
        public SlotoCardsPopupType CurrentPopupType => _popupsStack.Count > 0 ? _popupsStack.Peek().PopupType : SlotoCardsPopupType.None;
        
        public T GetPopupAdditionalData<T>() where T : class, ISlotoCardsPopupAdditionalData
        {
            return _popupsStack.Count > 0 ? _popupsStack.Peek().GetAdditionalData<T>() : null;
        }

        private void Subscribe()
        {
            _popupEventAggregator.PopupOpen.Subscribe(OnPopupOpen);
            _popupEventAggregator.PopupClose.Subscribe(OnPopupClosed);
        }

        private void UnSubscribe()
        {
            _popupEventAggregator.PopupOpen.Unsubscribe(OnPopupOpen);
            _popupEventAggregator.PopupClose.Unsubscribe(OnPopupClosed);
        }

        /// <summary>
        /// Pops entries above the closed popup type and then the matching entry itself,
        /// raising a change for each pop; if the type is absent, the whole stack is emptied.
        /// </summary>
        private void OnPopupClosed(SlotoCardsPopupType popupType)
        {
            // Example: with A, B, C pushed (C on top), closing B pops C and then B, raises two
            // changes and leaves A.
            while (_popupsStack.Count > 0 && _popupsStack.Peek().PopupType != popupType)
            {
                _popupsStack.Pop();
                OnPopupStateChanged();
            }
            if (_popupsStack.Count > 0)
            {
                _popupsStack.Pop();
                OnPopupStateChanged();
            }
        }
        
        private void OnPopupOpen(SlotoCardsPopupEventData eventData)
        {
            _popupsStack.Push(eventData);
            OnPopupStateChanged();
        }
        
        public void Dispose()
        {
            UnSubscribe();
        }
    }
}
