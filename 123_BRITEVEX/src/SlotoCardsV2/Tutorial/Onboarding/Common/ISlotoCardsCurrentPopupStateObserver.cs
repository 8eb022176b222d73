/*
 * Raises a parameterless event when the current popup state changes, carrying no details.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    internal interface ISlotoCardsCurrentPopupStateObserver
    {
        event Action OnPopupStateChanged;
    }
}
