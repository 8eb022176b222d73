// Stand-in for the framework's social network problem popup (BRITEVEX.CommonViews.Popups.SocialNetworkProblemPopup):
// tells the player the social network could not be reached (txt_message); OK (btn_ok) closes it with Ok, the close
// button (btn_close) with Close.
using BRITEVEX.Common;
using BRITEVEX.TextResources;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/SocialNetworkProblem/sceneSocialNetworkProblemPopup.object")]
    public class SocialNetworkProblemPopup : PopupV3<GenericPopupResult>
    {
        public SocialNetworkProblemPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(GenericPopupResult.Ok);
            ButtonClose.Clicked += () => DoClose(GenericPopupResult.Close);
        }

        public ButtonNode ButtonOk { get; private set; }

        public ButtonNode ButtonClose { get; private set; }

        public BitmapTextNode Message { get; private set; }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            ButtonClose = _sceneObject.FindById<ButtonNode>("btn_close");
            Message = _sceneObject.FindById<BitmapTextNode>("txt_message");
            Message.Text = AppResources.Popups_socialNetworkProblem;
            base.InitializeComponents();
        }
    }
}
