// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.View.Buttons.ClanNavigationMoreMenuButton is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    public partial class ClanNavigationMoreMenuButton
    {
        public virtual global::Monosyne.Scene.V3.AbstractNode Button { get; set; }
        public event global::System.Action<dynamic> Clicked;
    }
}
