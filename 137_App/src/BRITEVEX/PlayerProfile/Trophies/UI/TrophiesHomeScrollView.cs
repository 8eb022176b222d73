/*
 * Shows the trophies summary on the profile's home page. SetData writes, for each of the four
 * medal types, the summed count of that type's trophy entries into its text node. A tap on the
 * trophies button raises ChangePageButtonClicked with the trophies page. The scene's nodes are
 * looked up by id in InitializeComponents. The constructor body subscribes to _btnTrophies, so
 * that field must already be set when it runs.
 */
using System;
using System.Linq;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Trophies.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.Trophies.Api.Model;

namespace BRITEVEX.PlayerProfile.Trophies.UI
{
    /// <summary>
    /// The home page's trophies item: the player's medal counts (txtGold, txtSilver, txtBronze, txtPurple); its button
    /// (btnTrophies) opens the trophies page.
    /// </summary>
    [SceneResource("PlayersProfile/Popup/Trophies/sceneTrophiesHome.object")]
    public class TrophiesHomeScrollView : ScrollItemNode, IDataView<TrophiesShortDataModel>, IScrollItem, IProfileItemWithPageView
    {
        public ButtonNode _btnTrophies;
        public BitmapTextNode _txtGold;
        public BitmapTextNode _txtSilver;
        public BitmapTextNode _txtBronze;
        public BitmapTextNode _txtPurple;

        /// <summary>
        /// Starts with an empty handler, so the button tap can raise it with no subscribers and no
        /// null check.
        /// </summary>
        public event Action<PlayerProfilePageType> ChangePageButtonClicked = page => { };

        public TrophiesHomeScrollView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btnTrophies.Clicked += () => ChangePageButtonClicked(PlayerProfilePageType.Trophies);
        }

        public void SetData(TrophiesShortDataModel model, int tag)
        {
            _txtGold.Text = Count(model, TrophiesType.Gold);
            _txtSilver.Text = Count(model, TrophiesType.Silver);
            _txtBronze.Text = Count(model, TrophiesType.Bronze);
            _txtPurple.Text = Count(model, TrophiesType.Purple);
        }

        /// <summary>
        /// Entries of the same type are added together; for example, two Gold entries of 3 and 4
        /// show "7". A type with no entries shows "0", since the sum of nothing is 0.
        /// </summary>
        private static string Count(TrophiesShortDataModel model, TrophiesType type) =>
            model.Trophies.Where(t => t.Type == type).Sum(t => t.Count).ToString();

        protected override void InitializeComponents()
        {
            _btnTrophies = _sceneObject.FindById<ButtonNode>("btnTrophies");
            _txtGold = _sceneObject.FindById<BitmapTextNode>("txtGold");
            _txtSilver = _sceneObject.FindById<BitmapTextNode>("txtSilver");
            _txtBronze = _sceneObject.FindById<BitmapTextNode>("txtBronze");
            _txtPurple = _sceneObject.FindById<BitmapTextNode>("txtPurple");
            base.InitializeComponents();
        }
    }
}
