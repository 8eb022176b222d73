/*
 * Provides the member list header as a scroll item, bound to a ClanUserListHeaderModel. SetData
 * stores the model, keeps a single Updated subscription on it, and copies its capacity and points
 * strings into the two text nodes, both at once and on every later update. All views draw at a
 * fixed order of 100.
 */
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;

namespace BRITEVEX.Clans.Arena.Lobby.View.UserList
{
    [SceneResource("Clans/LobbyVer2/sceneListHeader@.object", ScreenConstructor.Code)]
    public class ClanUserListHeader : ScrollItemNode, IDataView<ClanUserListHeaderModel>
    {
        
        public BitmapTextNode _membersCapacity;
        public BitmapTextNode _emptyClanPointsText;
        public BitmapTextNode _clanLeaguePointsTxt;

        private const int DefaultHeaderDrawOrder = 100;
        /// <summary>
        /// A default model gives SaveModel something to unsubscribe from on the first call.
        /// </summary>
        private ClanUserListHeaderModel _model = new ClanUserListHeaderModel();

        public ClanUserListHeader(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            Views.Each(component => component.DrawOrder = DefaultHeaderDrawOrder);
        }

        public void SetData(ClanUserListHeaderModel model, int tag)
        {
            SaveModel(model);
            ModelUpdated();
        }

	    private void SaveModel(ClanUserListHeaderModel model)
	    {
		    // Passing the model already held returns early, so it is never unsubscribed and
		    // subscribed again. SetData still refreshes the texts afterwards.
		    if (ReferenceEquals(_model, model))
			    return;
			_model.Updated -= ModelUpdated;
		    _model = model;
		    _model.Updated += ModelUpdated;
	    }

        private void ModelUpdated()
        {
            // The model's strings are shown exactly as given, with no formatting or placeholder
            // for empty values.
            _membersCapacity.TextRenderer.Text = _model.MembersCapacity;
            _clanLeaguePointsTxt.TextRenderer.Text = _model.ClanLeaguePoints;
        }

        protected override void InitializeComponents()
        {
            _membersCapacity = _sceneObject.FindById<BitmapTextNode>("membersCapacity");
            _emptyClanPointsText = _sceneObject.FindById<BitmapTextNode>("emptyClanPointsText");
            _clanLeaguePointsTxt = _sceneObject.FindById<BitmapTextNode>("clanLeaguePointsTxt");
            base.InitializeComponents();
        }
    }
}
