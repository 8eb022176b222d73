/*
 * Scene-backed view for the Ace Challenge indicator, built from a memento box scene resource.
 * InitializeComponents looks up the box control and its button by id, and OnInitialize and
 * OnDeinitialize attach and detach the button's click handler, which raises IndicationClicked.
 * SetActive does not hide the control directly. Instead it posts showMementos or hideMementos to
 * the box's state machine, so what appears depends on the scene's states. The remaining public
 * methods only post named events to the box or button state machines.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View
{
    [SceneResource("SlotoCardsVer2/Album/Icons/sceneSCAlbumMementoBox.object",
        ScreenConstructor.UIControlV3, SceneVersion.V1)]
    public class AlbumAceChallengeIndicationView : UIControlV3, IAlbumAceChallengeIndicationView
    {
        #region Design

        public ControlNode _albumMementoBox;
        public ButtonNode _btn_MementoBox;

        protected override void InitializeComponents()
        {
            this._albumMementoBox = this._sceneObject.FindById<ControlNode>("albumMementoBox");
            // The button is looked up inside the box rather than the whole scene, so it must be a
            // descendant of albumMementoBox.
            this._btn_MementoBox = this._albumMementoBox.FindById<ButtonNode>("btn_MementoBox");
            base.InitializeComponents();
        }

        #endregion

        #region Public Events
        /// <summary>
        /// Starting with an empty delegate lets OnMementoBoxClicked raise the event without a null
        /// check when nobody is subscribed.
        /// </summary>
        public event System.Action IndicationClicked = () => { };
        #endregion

        #region Constructors
        public AlbumAceChallengeIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager) {}
        #endregion

        #region Lifecycle Methods
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _btn_MementoBox.Clicked += OnMementoBoxClicked;
        }

        protected override void OnDeinitialize()
        {
            _btn_MementoBox.Clicked -= OnMementoBoxClicked;
            base.OnDeinitialize();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Exposes the control itself as a node so the presenter can place it in the indications
        /// container.
        /// </summary>
        public AbstractNode Node => this;
        /// <summary>
        /// Visibility goes through the state machine events below, so the scene must define
        /// showMementos and hideMementos for this to have any effect.
        /// </summary>
        public void SetActive(bool active)
        {
            if (active)
            {
                AlbumMementoBox_ShowMementos();
            }
            else
            {
                AlbumMementoBox_HideMementos();
            }
        }
        #endregion

        #region Private callbacks

        private void OnMementoBoxClicked() => this.IndicationClicked();

        #endregion

        #region State Machine Transitions

        #region albumMementoBox
        public void AlbumMementoBox_ShowMementos() => _albumMementoBox.PostStateMachineEvent("showMementos");
        public void AlbumMementoBox_HideMementos() => _albumMementoBox.PostStateMachineEvent("hideMementos");
        #endregion


        #region btn_MementoBox
        public void Btn_MementoBox_NoSoundHover() => _btn_MementoBox.PostStateMachineEvent("noSoundHover");
        public void Btn_MementoBox_YesSoundHover() => _btn_MementoBox.PostStateMachineEvent("yesSoundHover");
        public void Btn_MementoBox_Up() => _btn_MementoBox.PostStateMachineEvent("up");
        public void Btn_MementoBox_Hidden() => _btn_MementoBox.PostStateMachineEvent("hidden");
        #endregion
        #endregion
    }
}
