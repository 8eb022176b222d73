/*
 * Popup view for the triggers screen, typed to close with a bool. The constructor creates the
 * scroll, header and bottom panel subviews, attaches them to placeholders found by
 * InitializeComponents and exposes them through interface properties, which the popup presenter
 * binds to its children. The bottom panel's Closed event closes the popup with true, and the back
 * button is handed to HandleCloseButton. SetBackground switches the background state machine to
 * "dynamic" and shows the given sprite sheet.
 */
using ContentSystem.Scenes;
using SF.Common.Network;
using SF.Common.UI;
using SF.XHunt.Resources.GameAssets;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.BottomPanel.Presenter;
using BRITEVEX.XHunt.BottomPanel.View;
using BRITEVEX.XHunt.Triggers.Presenter;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.SceneContent;
using SF.Common.View;
using SF.Common.View.Extensions;
using SF.Common.View.Sprite;
using BRITEVEX.XHunt.Arena.Common;
using BRITEVEX.XHunt.BottomPanel.Common;

namespace BRITEVEX.XHunt.Triggers.View
{
    [SceneResource("XHunt/Arena/Triggers/sceneXHuntTriggersArena@.object", ScreenConstructor.init, SceneVersion.v1)]
    public class XHuntTriggersView : PopupV3<bool>, IXHuntTriggersView
    {
        /// <summary>
        /// Concrete subviews are stored so that the interface properties can return them.
        /// </summary>
        private readonly XHuntTriggersScrollView _triggersScrollView;
        private readonly XHuntArenaHeaderView _headerView;
        private readonly XHuntTriggersBottomPanelView _bottomPanelView;
        private readonly SpriteFrameSheetReferenceNode _bgReferenceNode;

        public ControlNode _bgStates;
        public ControlNode _itemsPlaceholder;
        public ControlNode _btnPanelPlace;
        public ControlNode _headerPlace;
        public ButtonNode _backBtn;
        public ContainerNode _bgPlaceholder;

        public XHuntTriggersView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IUIFactory uiFactory,
            IWebImageLoader loader) : base(
            node, 
            contentManager)
        {
            // Relies on _backBtn having been set by InitializeComponents before the constructor
            // body runs, as do the placeholders used below.
            HandleCloseButton(_backBtn);
            
            _triggersScrollView = uiFactory.CreateAndInitialize<XHuntTriggersScrollView>();
            _itemsPlaceholder.AddChild(_triggersScrollView);

            _headerView = uiFactory.CreateAndInitialize<XHuntArenaHeaderView>();
            _headerPlace.AddChild(_headerView);

            _bottomPanelView = uiFactory.CreateAndInitialize<XHuntTriggersBottomPanelView>();
            // Closing from the bottom panel closes with true. XHuntTriggersPopupPresenter awaits
            // ShowModal but does not use the result.
            _bottomPanelView.Closed += () => DoClose(true);
            _btnPanelPlace.AddChild(_bottomPanelView);

            // Background reference node, created once. SetBackground only replaces its sprite
            // sheet.
            _bgReferenceNode = new SpriteFrameSheetReferenceNode(Game);
            _bgPlaceholder.AddChild(_bgReferenceNode);
        }
        
        public IXHuntTriggersScrollView TriggersScroll => _triggersScrollView;
        public IXHuntArenaHeaderView Header => _headerView;
        public IXHuntTriggersBottomPanelView BottomPanel => _bottomPanelView;
        
        /// <summary>
        /// Called once by the popup presenter, before its delay and before the child presenters are
        /// added.
        /// </summary>
        public void SetBackground(Monosyne.Sprite.SpriteFrameSheet sprite)
        {
            BgStates_Dynamic();
            _bgReferenceNode.SetSpriteFrameSheet(sprite);
        }

        /// <summary>
        /// Empty override, so the back-button callback takes no action in this view. Closing relies
        /// on the back button node given to HandleCloseButton and on the bottom panel's Closed
        /// event.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public void BgStates_Default()
        {
            _bgStates.PostStateMachineEvent("default");
        }
        
        public void BgStates_Dynamic()
        {
            _bgStates.PostStateMachineEvent("dynamic");
        }

        public void BackBtn_NoSoundHover()
        {
            _backBtn.PostStateMachineEvent("noSoundHover");
        }

        public void BackBtn_YesSoundHover()
        {
            _backBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }

        public void BackBtn_Dis()
        {
            _backBtn.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// _bgPlaceholder is searched under _bgStates, so _bgStates must be found first. The header
        /// node id is "HeaderPlace" with a capital H, unlike the other ids.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgStates = _sceneObject.FindById<ControlNode>("bgStates");
            _itemsPlaceholder = _sceneObject.FindById<ControlNode>("itemsPlaceholder");
            _btnPanelPlace = _sceneObject.FindById<ControlNode>("btnPanelPlace");
            _headerPlace = _sceneObject.FindById<ControlNode>("HeaderPlace");
            _backBtn = _sceneObject.FindById<ButtonNode>("backBtn");
            _bgPlaceholder = _bgStates.FindById<ContainerNode>("bgPlaceholder");
            base.InitializeComponents();
        }
    }
}
