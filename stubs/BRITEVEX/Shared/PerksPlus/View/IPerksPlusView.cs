// Stand-in for the shared perks-plus view contract (BRITEVEX.Shared.PerksPlus.View.IPerksPlusView): a purchase popup
// that shows the perks-plus indication and tells when the player taps it.
using System;

namespace BRITEVEX.Shared.PerksPlus.View
{
    public interface IPerksPlusView
    {
        event Action PerksPlusButtonClicked;

        void ShowPerksPlusIndication();

        void HidePerksPlusIndication();
    }
}
