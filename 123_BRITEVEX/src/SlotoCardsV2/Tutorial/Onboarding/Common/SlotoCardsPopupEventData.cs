/*
 * Carries a popup type plus optional extra data keyed by type, as pushed onto the current popup
 * stack when a popup opens.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    public class SlotoCardsPopupEventData
    {
        private readonly Dictionary<Type, ISlotoCardsPopupAdditionalData> _additionalData;

        public SlotoCardsPopupEventData(SlotoCardsPopupType popupType, Dictionary<Type, ISlotoCardsPopupAdditionalData> additionalData)
        {
            _additionalData = additionalData;
            PopupType = popupType;
        }

        public SlotoCardsPopupType PopupType { get; }

        public T GetAdditionalData<T>() where T : class, ISlotoCardsPopupAdditionalData
        {
            // Looks up by exactly typeof(T) and also checks that the stored value is a T; a
            // missing key or a mismatched value returns null.
            return _additionalData.TryGetValue(typeof(T), out var data) && data is T slotoCardsPopupAdditionalData ? slotoCardsPopupAdditionalData : null;
        }
    }
}
