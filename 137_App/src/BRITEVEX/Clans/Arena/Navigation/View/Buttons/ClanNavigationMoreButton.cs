// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.View.Buttons.ClanNavigationMoreButton is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    public partial class ClanNavigationMoreButton
    {
        public virtual global::Monosyne.Scene.V3.AbstractNode Button { get; set; }
        public event global::System.Action<global::BRITEVEX.Clans.Arena.Navigation.View.Buttons.IClanNavigationButton> Clicked;
    }
}
