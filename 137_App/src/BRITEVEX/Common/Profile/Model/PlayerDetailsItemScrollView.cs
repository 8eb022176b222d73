/*
 * A profile scroll item that shows the player's name and clan name and turns taps on its two
 * buttons into ButtonClicked events carrying an action model. InitializeComponents finds the four
 * nodes by id. The constructor wires each button to a fixed action type. SetData copies the
 * model's strings into the texts.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.Common.Profile.Model
{
    /// <summary>
    /// The home page's player details row: the player's name and clan (txtName, txtClan); the clan button
    /// (btnClan) asks for the clan screen (search or the clan's arena), the rewards button (btnRewards) for the rewards
    /// social widget.
    /// </summary>
    [SceneResource("PlayersProfile/Popup/scenePlayerDetails.object")]
    public class PlayerDetailsItemScrollView : ScrollItemNode, IDataView<PlayerProfileDataModel>,
        IProfileViewButton<PlayerProfileButtonActionModel>
    {
        public ButtonNode _btnClan;
        public ButtonNode _btnRewards;
        public BitmapTextNode _txtName;
        public BitmapTextNode _txtClan;

        /// <summary>
        /// The empty default lambda lets the button handlers raise the event with no null check.
        /// </summary>
        public event Action<PlayerProfileButtonActionModel> ButtonClicked = model => { };

        public PlayerDetailsItemScrollView(AbstractNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // The buttons must already be found when this body runs, because a null field would
            // throw on subscribing. Each tap builds a new action model: TotalRewardsSocial for
            // btnClan and EnterPromocode for btnRewards.
            _btnClan.Clicked += () => ButtonClicked(new PlayerProfileButtonActionModel(PlayerProfileButtonActionType.TotalRewardsSocial));
            _btnRewards.Clicked += () => ButtonClicked(new PlayerProfileButtonActionModel(PlayerProfileButtonActionType.EnterPromocode));
        }

        public void SetData(PlayerProfileDataModel model, int tag)
        {
            // Null name or clan becomes an empty text. A player with no clan therefore shows a
            // blank clan line, and the tag argument is ignored.
            _txtName.Text = model.UserName ?? string.Empty;
            _txtClan.Text = model.ClanName ?? string.Empty;
        }

        protected override void InitializeComponents()
        {
            _btnClan = _sceneObject.FindById<ButtonNode>("btnClan");
            _btnRewards = _sceneObject.FindById<ButtonNode>("btnRewards");
            _txtName = _sceneObject.FindById<BitmapTextNode>("txtName");
            _txtClan = _sceneObject.FindById<BitmapTextNode>("txtClan");
            // The nodes are looked up before the base initialization runs.
            base.InitializeComponents();
        }
    }
}
