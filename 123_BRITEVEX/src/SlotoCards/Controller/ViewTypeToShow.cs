/*
 * Nothing is 0 and so the default when no view type is chosen.
 */
namespace BRITEVEX.SlotoCards.Controller
{
    public enum ViewTypeToShow
    {
        Nothing,
        Popup,
        Notification
    }
}
