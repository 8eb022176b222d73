/*
 * A scroll-list item that shows only the scene loaded from its resource. It takes a
 * ClanUserListEndBackgroundModel through IDataView, but SetData changes nothing and
 * InitializeComponents looks up no nodes of its own.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;

namespace BRITEVEX.Clans.Arena.Lobby.View.UserList
{
    [SceneResource("Clans/LobbyVer2/sceneUserListBgEnd@.object", ScreenConstructor.Code)]
    public class ClanUserListEndBackground : ScrollItemNode, IDataView<ClanUserListEndBackgroundModel>
    {
        public ClanUserListEndBackground(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public void SetData(ClanUserListEndBackgroundModel model, int tag)
        {
            
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
