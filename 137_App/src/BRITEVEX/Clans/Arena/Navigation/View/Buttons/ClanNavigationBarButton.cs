// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.View.Buttons.ClanNavigationBarButton is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    public partial class ClanNavigationBarButton
    {
        public event global::System.Action Clicked;
        public virtual void HideCounter() { }
        public virtual void ShowAndChangeCounterText(string unreadMessagesCountText) { }
        public virtual void Unselect() { }
    }
}
