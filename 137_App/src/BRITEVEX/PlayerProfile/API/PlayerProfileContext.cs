using SF.Common.UI;

namespace BRITEVEX.PlayerProfile.API
{
    /// <summary>
    /// A request to open the player profile on a page in a given view context ("PlayerProfile"/"OpenPlayerProfile").
    /// </summary>
    public class PlayerProfileContext
    {
        public PlayerProfilePageType PageType { get; set; }

        public IViewContext ViewContext { get; set; }
    }
}
