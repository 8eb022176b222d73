using BRITEVEX.PlayerProfile.API;
using System;

namespace BRITEVEX.PlayerProfile.UiCommon.Views
{
    /// <summary>
    /// Views raise ChangePageButtonClicked with the profile page they want opened.
    /// </summary>
    public interface IProfileItemWithPageView
    {
        event Action<PlayerProfilePageType> ChangePageButtonClicked;
    }
}
