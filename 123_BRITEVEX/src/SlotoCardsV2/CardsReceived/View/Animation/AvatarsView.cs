/*
 * Shows one clan member's avatar image and user name from an AvatarInfoViewData. The constructor
 * creates a web image node through the given loader and places it under the user icon placeholder.
 * That placeholder comes from the InitializeComponents lookup under the clanMember node, so the
 * constructor body depends on that lookup having already run. SetData then sets the image URL and
 * the name text.
 */
using JetBrains.Annotations;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{
    [SceneResource("SlotoCardsVer2/Popups/ClansCardReceiving/sceneClanMember.object")]
    public class AvatarsView : UIControlV3
    {
        private WebImageNode _webImageNode;

        public ControlNode _clanMember;
        public LayeredBitmap2TextNode _userNameTxt;
        public ControlNode _userIconPH;
        
        public AvatarsView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            _webImageNode = new WebImageNode(_sceneObject.Game, webImageLoader, true);
            _userIconPH.AddChild(_webImageNode);
        }


        private void SetAvatar(string avatarUrl)
        {
            _webImageNode.Url = avatarUrl;
        }

        private void SetUserName(string userName)
        {
            _userNameTxt.LayeredTextLineRenderer.Text = userName;
        }

        public void SetData(AvatarInfoViewData avatarInfo)
        {
            SetAvatar(avatarInfo.UserAvatar);
            SetUserName(avatarInfo.UserName);
        }

        protected override void InitializeComponents()
        {
            _clanMember = _sceneObject.FindById<ControlNode>("clanMember");
            _userNameTxt = _clanMember.FindById<LayeredBitmap2TextNode>("userNameTxt");
            _userIconPH = _clanMember.FindById<ControlNode>("userIconPH");
            base.InitializeComponents();
        }
    }
}
