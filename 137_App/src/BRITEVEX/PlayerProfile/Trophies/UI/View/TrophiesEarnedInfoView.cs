/*
 * Shows the four medal counts of one scroll row. InitializeComponents finds the text nodes by
 * their scene ids, and SetData writes the model's silver, bronze, gold and purple amounts as
 * integer text. SetData needs InitializeComponents to have run first, since the fields stay null
 * until then.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;

namespace BRITEVEX.PlayerProfile.Trophies.UI.View
{
    /// <summary>The trophies page's row of earned medals: the silver, bronze, gold and purple counts.</summary>
    [SceneResource("PlayersProfile/Popup/Trophies/sceneTrophiesEarnedInfo.object")]
    public class TrophiesEarnedInfoView : ScrollItemNode, IDataView<TrophiesEarnedInfoModel>
    {
        public BitmapTextNode _txtSilver;
        public BitmapTextNode _txtBronze;
        public BitmapTextNode _txtGold;
        public BitmapTextNode _txtPurple;

        public TrophiesEarnedInfoView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>
        /// The tag is not read. Each call replaces all four texts, so a count of 12 shows as "12"
        /// with no grouping.
        /// </summary>
        public void SetData(TrophiesEarnedInfoModel model, int tag)
        {
            _txtSilver.Text = model.SilverAmount.ToString();
            _txtBronze.Text = model.BronzeAmount.ToString();
            _txtGold.Text = model.GoldenAmount.ToString();
            _txtPurple.Text = model.PurpleAmount.ToString();
        }

        protected override void InitializeComponents()
        {
            _txtSilver = _sceneObject.FindById<BitmapTextNode>("txtSilver");
            _txtBronze = _sceneObject.FindById<BitmapTextNode>("txtBronze");
            _txtGold = _sceneObject.FindById<BitmapTextNode>("txtGold");
            _txtPurple = _sceneObject.FindById<BitmapTextNode>("txtPurple");
            base.InitializeComponents();
        }
    }
}
