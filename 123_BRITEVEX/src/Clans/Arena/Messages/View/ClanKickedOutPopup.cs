/*
 * Displays a scene-based popup and turns each of its three buttons into a ClanStatusPopupResult
 * passed to DoClose: the close button gives Nothing, the find button RequestedToFind and the
 * auto-join button RequestedToQuickJoin. InitializeComponents fills the node fields from the
 * scene. The constructor body then subscribes to those fields and immediately posts the "show"
 * event, so the fields must already be assigned when that body runs. The remaining public methods
 * only post named state-machine events to the root control or to one button.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Clans.Arena.Messages.Model;

namespace BRITEVEX.Clans.Arena.Messages.View
{
    /// <summary>
    /// The scene this attribute names must contain every node id that InitializeComponents searches
    /// for.
    /// </summary>
    [SceneResource("Clans/Popups/Status/sceneClansKickedPopup@.object", ScreenConstructor._4_3, SceneVersion.Version1)]
    public class ClanKickedOutPopup : PopupV3<ClanStatusPopupResult>
    {
        public ControlNode _clansKickedStatusPopups;
        public ButtonNode _findClanBtn;
        public ButtonNode _autoJoinBtn;
        public BitmapTextNode _dontWorryTxt2;
        public BitmapTextNode _dontWorryTxt1;
        public BitmapTextNode _removedTitle;
        public ButtonNode _closeBtn;

        public ClanKickedOutPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node,
            contentManager)
        {
            _closeBtn.Clicked += () => { DoClose(ClanStatusPopupResult.Nothing); };
            _findClanBtn.Clicked += () => { DoClose(ClanStatusPopupResult.RequestedToFind); };
            _autoJoinBtn.Clicked += () => { DoClose(ClanStatusPopupResult.RequestedToQuickJoin); };
            ClansKickedStatusPopups_Show();
        }

        /// <summary>
        /// Each of these helpers fires one event name and returns at once; what the resulting state
        /// looks like is decided by the scene's state machine.
        /// </summary>
        public void ClansKickedStatusPopups_Default()
        {
            _clansKickedStatusPopups.PostStateMachineEvent("default");
        }

        public void ClansKickedStatusPopups_Show()
        {
            _clansKickedStatusPopups.PostStateMachineEvent("show");
        }

        public void ClansKickedStatusPopups_Hide()
        {
            _clansKickedStatusPopups.PostStateMachineEvent("hide");
        }

        public void FindClanBtn_Up()
        {
            _findClanBtn.PostStateMachineEvent("up");
        }

        public void AutoJoinBtn_Up()
        {
            _autoJoinBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _clansKickedStatusPopups = _sceneObject.FindById<ControlNode>("clansKickedStatusPopups");
            // Every child is searched for under the root control rather than the whole scene, so
            // these nodes must be its descendants.
            _findClanBtn = _clansKickedStatusPopups.FindById<ButtonNode>("findClanBtn");
            _autoJoinBtn = _clansKickedStatusPopups.FindById<ButtonNode>("autoJoinBtn");
            _dontWorryTxt2 = _clansKickedStatusPopups.FindById<BitmapTextNode>("dontWorryTxt2");
            _dontWorryTxt1 = _clansKickedStatusPopups.FindById<BitmapTextNode>("dontWorryTxt1");
            _removedTitle = _clansKickedStatusPopups.FindById<BitmapTextNode>("removedTitle");
            _closeBtn = _clansKickedStatusPopups.FindById<ButtonNode>("closeBtn");
            base.InitializeComponents();
        }
    }
}
