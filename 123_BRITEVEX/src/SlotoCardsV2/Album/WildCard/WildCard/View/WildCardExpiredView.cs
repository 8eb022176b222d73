/*
 * Popup view for the expired-game notice, bound by the attribute to a scene file whose nodes are
 * looked up by id. InitializeComponents fills the three text fields and the OK button, then calls
 * the base version. The OK button is registered as the close control. The hover and up handlers
 * forward events of the same name to the button's state machine. Disposing detaches the node from
 * its parent before base disposal runs.
 */
using ContentSystem.Scenes;
using Core.Ext;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.View
{
    [SceneResource("SlotoCardsVer2/WildCard/sceneSorryGameExpired.object", ScreenConstructor.Common,
        SceneVersion.MatchSources)]
    public class WildCardExpiredView : PopupV3<Unit>, IWildCardExpiredView
    {
        public BitmapTextNode _wildCardLine8Txt;
        public BitmapTextNode _wildCardLine10Txt;
        public ButtonNode _okBtn;
        public BitmapTextNode _wildCardLine9Txt;

        public WildCardExpiredView(ContainerNode node, IHierarchicContentManager contentManager) : base(node,
            contentManager)
        {
            HandleCloseButton(_okBtn);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _wildCardLine8Txt = _sceneObject.FindById<BitmapTextNode>("wildCardLine8Txt");
            _wildCardLine10Txt = _sceneObject.FindById<BitmapTextNode>("wildCardLine10Txt");
            _okBtn = _sceneObject.FindById<ButtonNode>("okBtn");
            // This label is searched inside the OK button's subtree, not the scene root, so in the
            // scene it must sit under the button.
            _wildCardLine9Txt = _okBtn.FindById<BitmapTextNode>("wildCardLine9Txt");
            base.InitializeComponents();
        }
    }
}
