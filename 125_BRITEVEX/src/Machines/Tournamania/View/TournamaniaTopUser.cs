/*
 * Displays one top-ranked contest entry. The constructor attaches a web-image avatar node inside
 * the scene's UserAva widget. InitializeComponents binds the public node fields to scene elements
 * by id. SetData then fills in the name, score, prize, avatar and medal from a
 * ContestUserInfoModel.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using BRITEVEX.Machines.Tournamania;
using BRITEVEX.Machines.Tournamania.View;
using BRITEVEX.Tournamania.API.Model;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Machines.Tournamania.Utils;
using BRITEVEX.PlayerProfile.UiCommon;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Helpers;
using Monosyne.Ext;
using Monosyne.Ext.Utils;

using Monosyne.Rendering;

namespace BRITEVEX.Machines.Tournamania.View
{
    [SceneResource("IngameTournamania/sceneTopUser@.object")]
    public class TournamaniaTopUser : UIControlV3
    {
        public ControlNode _medal;
        public WidgetNode _userAva;

        public BitmapTextNode _topUserPrize;
        public BitmapTextNode _topUserPrizeTxt;
        public BitmapTextNode _topUserScore;
        public BitmapTextNode _topUserScoreTxt;
        public BitmapTextNode _nameTxt;
        public BitmapTextNode _nameTxt_PlayerMe;

        readonly WebImageNode _userWebAvatar;

        public TournamaniaTopUser(ContainerNode node, WebImageLoader webImageLoader, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // _userAva must already be bound when this body runs. The avatar node is created once
            // here, and every later SetData call reuses it.
            _userWebAvatar = new WebImageNode(Game, webImageLoader, true);
            _userAva.AddChild(_userWebAvatar);
        }

        public void SetData(ContestUserInfoModel user)
        {
            // For the player's own entry, the text shown comes from the NameTxt_PlayerMe scene
            // node instead of the player's name, so that label is defined in the scene rather than
            // in code.
            _nameTxt.SetTrimmedText(user.IsMe ? _nameTxt_PlayerMe.GetVisualText() : user.Name);
            _topUserScore.TextLineRenderer.Text = user.Score.ToCommaSeparatedString();
            _topUserPrize.TextLineRenderer.Text = user.Prize.ToShortenedString();

            Size imageSize = default(Size);
            // Only an exact true takes the web branch. That branch picks an avatar URL for the
            // node's current bounding size. Any other value uses the standalone sprite-frame
            // reference.
            if (user.IsSocialNetwork == true)
            {
                _userWebAvatar.BoundingRect.ToSize(ref imageSize);
                _userWebAvatar.Url = user.GetAvatarForSize(imageSize);
            }
            else
            {
                _userWebAvatar.SetSpriteFrameSheetReference(user.StandaloneAvatar);
            }

            // Ranks outside 1 to 3 post no event. The medal state machine therefore keeps whatever
            // state earlier events put it in, for example when the same control is filled for rank
            // 5 after rank 1.
            switch (user.Rank)
            {
                case 1:
                    Medal_ShowFirst();
                    break;
                case 2:
                    Medal_ShowSecond();
                    break;
                case 3:
                    Medal_ShowThird();
                    break;
                default:
                    break;
            }
        }

        public void Medal_ShowFirst()
        {
            _medal.PostStateMachineEvent("ShowFirst");
        }

        public void Medal_ShowSecond()
        {
            _medal.PostStateMachineEvent("ShowSecond");
        }

        public void Medal_ShowThird()
        {
            _medal.PostStateMachineEvent("ShowThird");
        }

        protected override void InitializeComponents()
        {
            _medal = _sceneObject.FindById<ControlNode>("Medal");
            _userAva = _sceneObject.FindById<WidgetNode>("UserAva");
            _topUserPrize = _sceneObject.FindById<BitmapTextNode>("TopUserPrize");
            _topUserPrizeTxt = _sceneObject.FindById<BitmapTextNode>("TopUserPrizeTxt");
            _topUserScore = _sceneObject.FindById<BitmapTextNode>("TopUserScore");
            _topUserScoreTxt = _sceneObject.FindById<BitmapTextNode>("TopUserScoreTxt");
            _nameTxt = _sceneObject.FindById<BitmapTextNode>("NameTxt");
            _nameTxt_PlayerMe = _sceneObject.FindById<BitmapTextNode>("NameTxt_PlayerMe");

            // All node lookups finish before base.InitializeComponents runs.
            base.InitializeComponents();
        }
    }
}
