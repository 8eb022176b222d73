// Stand-in for the framework's common service error popup (BRITEVEX.CommonViews.Popups.ServiceErrorPopup): tells the
// player the game's services can't be reached now; its OK button (btn_ok) closes it.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/ServiceError/sceneServiceErrorPopup.object")]
    public class ServiceErrorPopup : PopupV3<Unit>
    {
        public ServiceErrorPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(Unit.Nothing);
        }

        public ButtonNode ButtonOk { get; private set; }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            base.InitializeComponents();
        }
    }
}
