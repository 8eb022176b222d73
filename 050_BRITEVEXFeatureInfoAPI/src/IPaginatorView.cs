/*
 * Previous/next paginator view contract: an event for each button's interaction, plus toggles that
 * take a disabled flag.
 */
using System;

namespace BRITEVEX.FeatureInfo.API
{
    public interface IPaginatorView
    {
        event Action OnNextButtonInteraction;

        event Action OnPrevButtonInteraction;

        void TogglePrevButton(bool disabled);

        void ToggleNextButton(bool disabled);
    }
}
