// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Tutorial.View.Interface.PaginatorComponent is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Tutorial.View.Interface
{
    public partial class PaginatorComponent<T>
    {
        public PaginatorComponent() { }
        public PaginatorComponent(dynamic arg0, global::Monosyne.Scene.V3.Widgets.ButtonNode backButton, global::Monosyne.Scene.V3.Widgets.ButtonNode nextButton, global::System.Action backButtonShow, global::System.Action nextButtonShow, global::System.Action allButtonShow) { }
        public event global::System.Action<dynamic> SwitchClicked;
    }
}
