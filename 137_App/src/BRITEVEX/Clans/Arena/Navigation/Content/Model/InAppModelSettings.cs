// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.Content.Model.InAppModelSettings is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public partial class InAppModelSettings
    {
        public virtual global::SF.Common.UI.ViewContext.GenericShowingBehavior<global::Monosyne.Scene.V3.AbstractNode> CustomShowingBehavior { get; set; }
        public virtual global::SF.Common.View.ViewContext CustomViewContext { get; set; }
        public InAppModelSettings() { }
    }
}
