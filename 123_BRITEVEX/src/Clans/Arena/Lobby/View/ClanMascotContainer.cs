/*
 * A scroll-list item that only hosts a mascot holder node. The holder's id is cleared when the
 * item is built and set later through SetHolderId, and the model passed to SetData is ignored.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;

namespace BRITEVEX.Clans.Arena.Lobby.View
{
    [SceneResource("Clans/LobbyVer2/sceneClanLobbyMascotHolder@.object", ScreenConstructor.PermanentUnit, SceneVersion.V3)]
    public class ClanMascotContainer : ScrollItemNode, IDataView<ClanMascotScrollModel>, IScrollItem
    {
        public ControlNode _mascotHolder;

        public ClanMascotContainer(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The holder starts with no id until SetHolderId gives it one.
            _mascotHolder.Id = string.Empty;
        }

        public void SetHolderId(string holderId)
        {
            _mascotHolder.Id = holderId;
        }

        /// <summary>
        /// Empty: the model and tag are not used.
        /// </summary>
        public void SetData(ClanMascotScrollModel model, int tag)
        {
        }

        protected override void InitializeComponents()
        {
            _mascotHolder = _sceneObject.FindById<ControlNode>("mascotHolder");
            base.InitializeComponents();
        }
    }
}
