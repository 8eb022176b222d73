/*
 * Trophies-specific subtype of NavigationViewModel that adds no members.
 */
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Scroll
{
    public class TrophiesNavigationViewModel : NavigationViewModel
    {
    }
}
