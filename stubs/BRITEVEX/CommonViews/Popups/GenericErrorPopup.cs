// Stand-in for the framework's common error popup (BRITEVEX.CommonViews.Popups.GenericErrorPopup): tells the player what
// went wrong (SomethingWentWrong: the general message); its OK button (btn_ok) closes it.
using BRITEVEX.TextResources;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/GenericError/sceneGenericErrorPopup.object")]
    public class GenericErrorPopup : PopupV3<Unit>
    {
        public GenericErrorPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(Unit.Nothing);
        }

        public ButtonNode ButtonOk { get; private set; }

        public MultilineBitmapTextNode MessageText { get; private set; }

        public GenericErrorPopup SomethingWentWrong()
        {
            MessageText.TextRenderer.Text = AppResources.SomethingWentWrong;
            return this;
        }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            MessageText = _sceneObject.FindById<MultilineBitmapTextNode>("txt_message");
            base.InitializeComponents();
        }
    }
}
