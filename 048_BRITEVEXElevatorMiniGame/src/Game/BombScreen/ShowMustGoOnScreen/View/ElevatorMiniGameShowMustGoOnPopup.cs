/*
 * Binds the show-must-go-on scene to code. The attribute names the phone scene, and
 * InitializeComponents resolves each node by id under its parent node. The presenter uses only
 * three members: the give-up and keep-playing buttons and the gems placeholder. It also sets the
 * title and price text through two setters. The remaining methods post named events to the nodes'
 * state machines, and the back button is overridden to do nothing.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;


namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.View
{

    /// <summary>
    /// The scene is built at runtime from this phone-version resource; the ids looked up below must
    /// exist in it.
    /// </summary>
    [SceneResource(
        scene: "Elevator/Popups/LastChance/sceneShowMustGoOnPopup@.object"
        , constructor: ScreenConstructor.Runtime
        , sceneVersion: ContentSystem.Scenes.SceneVersion.Phone
    )]
    public class ElevatorMiniGameShowMustGoOnPopup : PopupV3<Unit>, IElevatorMiniGameShowMustGoOnPopup
    {
        /// <summary>
        /// Root of the popup's content; every other lookup searches below it.
        /// </summary>
        public ControlNode _popupSMGO;

        public ButtonNode _btnGiveUp;
        public ControlNode _btnKeepPlayingStates;

        public MultilineBitmapTextNode _infoSMGO;
        public ContainerNode _gemsIndicatorObject;

        public BitmapTextNode _txtGiveUpBtn;
        public ButtonNode _btnKeepPlaying;
        public ButtonNode _fakeBtn;
        public ButtonNode _btnKeepPlayingFirstTime;
        public BitmapTextNode _txtKeepPlaying;
        public BitmapTextNode _txtKeepPlayingFirstTime;
        public BitmapTextNode _txtFirstTime;
        public BitmapTextNode _txtFree;


        public MeshNode _btnKeepPlayingkeepPlayingTxtCon;
        public MeshNode _btnKeepPlayingFirstTimekeepPlayingTxtCon;

        /// <summary>
        /// The keep-playing property exposes the regular button only, not the first-time variant.
        /// </summary>
        public ButtonNode GiveUpButton => _btnGiveUp;
        public ButtonNode KeepPlaying => _btnKeepPlaying;
        
        public ContainerNode GemsPlaceholder => _gemsIndicatorObject;

        public ElevatorMiniGameShowMustGoOnPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public void SetDynamicText(string text)
        {
            _infoSMGO.TextRenderer.Text = text;
        }

        public void SetKeepPlayingButtonPrice(string price)
        {
            // The price goes into the regular keep-playing button; the first-time button's text is
            // not touched.
            _txtKeepPlaying.TextLineRenderer.Text = price;
        }

        protected override void OnBackButton()
        {
        }
        
        /// <summary>
        /// Each method posts one event by name to a node's state machine; the names must match the
        /// scene's state machine.
        /// </summary>
        public void PopupSMGO_Show() {_popupSMGO.PostStateMachineEvent("show");}
        public void PopupSMGO_Static() {_popupSMGO.PostStateMachineEvent("static");}
        public void BtnGiveUp_Up() {_btnGiveUp.PostStateMachineEvent("up");}
        public void BtnKeepPlayingStates_RegularMode() {_btnKeepPlayingStates.PostStateMachineEvent("regularMode");}
        public void BtnKeepPlayingStates_FirstTimeMode() {_btnKeepPlayingStates.PostStateMachineEvent("firstTimeMode");}
        public void BtnKeepPlaying_Up() {_btnKeepPlaying.PostStateMachineEvent("up");}
        public void FakeBtn_Up() {_fakeBtn.PostStateMachineEvent("up");}
        public void BtnKeepPlayingFirstTime_Up() {_btnKeepPlayingFirstTime.PostStateMachineEvent("up");}



        protected override void InitializeComponents()
        {
            // Lookups run from parent to child, so each parent field is set before its children
            // are searched.
            _popupSMGO = _sceneObject.FindById<ControlNode>("popupSMGO");
            _btnGiveUp = _popupSMGO.FindById<ButtonNode>("btnGiveUp");
            _btnKeepPlayingStates = _popupSMGO.FindById<ControlNode>("btnKeepPlayingStates");
            _infoSMGO = _popupSMGO.FindById<MultilineBitmapTextNode>("infoSMGO");
            _gemsIndicatorObject = _popupSMGO.FindById<ContainerNode>("gemsIndicatorObject");
            _txtGiveUpBtn = _btnGiveUp.FindById<BitmapTextNode>("txtGiveUpBtn");
            _btnKeepPlaying = _btnKeepPlayingStates.FindById<ButtonNode>("btnKeepPlaying");
            _fakeBtn = _btnKeepPlayingStates.FindById<ButtonNode>("fakeBtn");
            _btnKeepPlayingFirstTime = _btnKeepPlayingStates.FindById<ButtonNode>("btnKeepPlayingFirstTime");
            _txtKeepPlaying = _btnKeepPlaying.FindById<BitmapTextNode>("txtKeepPlaying");
            _txtKeepPlayingFirstTime = _btnKeepPlayingFirstTime.FindById<BitmapTextNode>("txtKeepPlayingFirstTime");
            _txtFirstTime = _btnKeepPlayingFirstTime.FindById<BitmapTextNode>("txtFirstTime");
            _txtFree = _btnKeepPlayingFirstTime.FindById<BitmapTextNode>("txtFree");

            // Both buttons contain a node with the id "keepPlayingTxtCon"; searching from
            // different parents gives two distinct nodes.
            _btnKeepPlayingkeepPlayingTxtCon = _btnKeepPlaying.FindById<MeshNode>("keepPlayingTxtCon");
            _btnKeepPlayingFirstTimekeepPlayingTxtCon = _btnKeepPlayingFirstTime.FindById<MeshNode>("keepPlayingTxtCon");
            
            // The base runs after the fields are assigned.
            base.InitializeComponents();
        }
    }
}
