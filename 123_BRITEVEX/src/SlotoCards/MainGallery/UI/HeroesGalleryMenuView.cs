/*
 * Wraps the gallery menu scene: a menu button that opens the gallery and a panel with close,
 * tutorial, rules, prizes, history and archive buttons plus a small indication with text.
 * InitializeComponents looks up each node by id. The constructor then hooks seven button clicks to
 * private handlers, and each handler raises a matching public event. The remaining public methods
 * change on-screen state by posting named events to a node's state machine. The archive button is
 * the only one whose click handler is attached and removed again at run time.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.SlotoCards.MainGallery.UI
{
    /// <summary>
    /// Binds this view to its scene file, which must contain every id looked up in
    /// InitializeComponents.
    /// </summary>
    [SceneResource("Heroes/GalleryMenu/sceneGalleryMenu@.object", ScreenConstructor.UIControlV4, SceneVersion.V3)]
    public class HeroesGalleryMenuView : UIControlV3
    {
        /// <summary>
        /// These fields are filled in InitializeComponents. The constructor body already subscribes
        /// to them, so that lookup must have run inside the base constructor.
        /// </summary>
        public ControlNode _menuGalleryBtn;
        public ControlNode _panel;
        public ButtonNode _openBtn;
        public ButtonNode _closeGallaryBtn;
        public ButtonNode _tutorialBtn;
        public ButtonNode _rulesBtn;
        public ButtonNode _prizesBtn;
        public ButtonNode _historyBtn;
        public ControlNode _smallIndication;
        public ButtonNode _archiveBtn;
        public ButtonNode _closeBtn;
        public BitmapTextNode _smallIndicationTxt;

        /// <summary>
        /// Each event starts with an empty delegate, so the handlers can invoke it without a null
        /// check even when nobody has subscribed.
        /// </summary>
        public event Action CloseBtnClicked = delegate { };
        public event Action OpenBtnClicked = delegate { };
        public event Action OpenHistoryClicked = delegate { };
        public event Action OpenRulesClicked = delegate { };
        public event Action OpenPrizesClicked = delegate { };
        public event Action ArchiveBtnClicked = delegate { };
        public event Action OpenNewsClicked = delegate { };

        /// <summary>
        /// Subscribes to seven buttons only. _closeGallaryBtn and _menuGalleryBtn get no click
        /// handler, so clicking them raises no event here.
        /// </summary>
        public HeroesGalleryMenuView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _closeBtn.Clicked += OnCloseClicked;
            _openBtn.Clicked += OnOpenClicked;
            _historyBtn.Clicked += OnHistoryClicked;
            _rulesBtn.Clicked += OnRulesClicked;
            _prizesBtn.Clicked += OnPrizesClicked;
            _archiveBtn.Clicked += OnArchiveClicked;
            _tutorialBtn.Clicked += OnTutorialClicked;
        }

        /// <summary>
        /// Sets Visible directly, separately from the ShowIndication and HideIndication state
        /// events further down.
        /// </summary>
        public void SetHistoryIndicationVisible(bool value)
        {
            _smallIndication.Visible = value;
        }

        public void SetSmallIndicationText(string value)
        {
            _smallIndicationTxt.TextLineRenderer.Text = value;
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription, so calling
        /// ShowArchive repeatedly still raises ArchiveBtnClicked once per click.
        /// </summary>
        public void ShowArchive()
        {
            ArchiveBtn_Up();
            _archiveBtn.Active = true;
            _archiveBtn.Clicked -= OnArchiveClicked;
            _archiveBtn.Clicked += OnArchiveClicked;
        }

        /// <summary>
        /// Posts "dis", deactivates the button and removes its handler, including the one the
        /// constructor attached. Only ShowArchive attaches it again.
        /// </summary>
        public void HideArchive()
        {
            ArchiveBtn_Dis();
            _archiveBtn.Active = false;
            _archiveBtn.Clicked -= OnArchiveClicked;
        }

        public void Show()
        {
            Panel_Open();
        }

        public void Hide()
        {
            Panel_Close();
        }

        /// <summary>
        /// Detaches the same seven handlers. Removing the archive handler after HideArchive has
        /// already removed it does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _closeBtn.Clicked -= OnCloseClicked;
            _openBtn.Clicked -= OnOpenClicked;
            _historyBtn.Clicked -= OnHistoryClicked;
            _rulesBtn.Clicked -= OnRulesClicked;
            _prizesBtn.Clicked -= OnPrizesClicked;
            _archiveBtn.Clicked -= OnArchiveClicked;
            _tutorialBtn.Clicked -= OnTutorialClicked;

            base.Dispose(disposing);
        }

        private void OnCloseClicked()
        {
            CloseBtnClicked();
        }

        private void OnOpenClicked()
        {
            OpenBtnClicked();
        }

        private void OnHistoryClicked()
        {
            OpenHistoryClicked();
        }

        private void OnRulesClicked()
        {
            OpenRulesClicked();
        }

        private void OnPrizesClicked()
        {
            OpenPrizesClicked();
        }

        private void OnArchiveClicked()
        {
            ArchiveBtnClicked();
        }

        /// <summary>
        /// The tutorial button raises OpenNewsClicked; there is no separate tutorial event.
        /// </summary>
        private void OnTutorialClicked()
        {
            OpenNewsClicked();
        }

        /// <summary>
        /// From here on, each method posts one fixed event name to one node's state machine. What
        /// the event does is defined by that node in the scene.
        /// </summary>
        public void OpenBtn_NoSoundHover()
        {
            _openBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OpenBtn_YesSoundHover()
        {
            _openBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OpenBtn_Up()
        {
            _openBtn.PostStateMachineEvent("up");
        }

        public void Panel_Default()
        {
            _panel.PostStateMachineEvent("default");
        }

        public void Panel_Open()
        {
            _panel.PostStateMachineEvent("open");
        }

        public void Panel_Close()
        {
            _panel.PostStateMachineEvent("close");
        }

        /// <summary>
        /// Posting state events is the only thing the code does with _closeGallaryBtn after looking
        /// it up.
        /// </summary>
        public void CloseGallaryBtn_Up()
        {
            _closeGallaryBtn.PostStateMachineEvent("up");
        }

        public void TutorialBtn_NoSoundHover()
        {
            _tutorialBtn.PostStateMachineEvent("noSoundHover");
        }

        public void TutorialBtn_YesSoundHover()
        {
            _tutorialBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void TutorialBtn_Up()
        {
            _tutorialBtn.PostStateMachineEvent("up");
        }

        public void RulesBtn_NoSoundHover()
        {
            _rulesBtn.PostStateMachineEvent("noSoundHover");
        }

        public void RulesBtn_YesSoundHover()
        {
            _rulesBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void RulesBtn_Up()
        {
            _rulesBtn.PostStateMachineEvent("up");
        }

        public void PrizesBtn_NoSoundHover()
        {
            _prizesBtn.PostStateMachineEvent("noSoundHover");
        }

        public void PrizesBtn_YesSoundHover()
        {
            _prizesBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void PrizesBtn_Up()
        {
            _prizesBtn.PostStateMachineEvent("up");
        }

        public void HistoryBtn_NoSoundHover()
        {
            _historyBtn.PostStateMachineEvent("noSoundHover");
        }

        public void HistoryBtn_YesSoundHover()
        {
            _historyBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void HistoryBtn_Up()
        {
            _historyBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Drives the indication through its state machine, unlike SetHistoryIndicationVisible,
        /// which toggles visibility directly.
        /// </summary>
        public void SmallIndication_ShowIndication()
        {
            _smallIndication.PostStateMachineEvent("ShowIndication");
        }

        public void SmallIndication_HideIndication()
        {
            _smallIndication.PostStateMachineEvent("HideIndication");
        }

        public void ArchiveBtn_NoSoundHover()
        {
            _archiveBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ArchiveBtn_YesSoundHover()
        {
            _archiveBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ArchiveBtn_Up()
        {
            _archiveBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// HideArchive uses this event to show the disabled look.
        /// </summary>
        public void ArchiveBtn_Dis()
        {
            _archiveBtn.PostStateMachineEvent("dis");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Only MenuGalleryBtn and Panel are searched from the scene root. Every other node is
        /// searched under its parent, so each parent must be assigned before its children, for
        /// example _smallIndication before _smallIndicationTxt.
        /// </summary>
        protected override void InitializeComponents()
        {
            _menuGalleryBtn = _sceneObject.FindById<ControlNode>("MenuGalleryBtn");
            _panel = _sceneObject.FindById<ControlNode>("Panel");
            _openBtn = _menuGalleryBtn.FindById<ButtonNode>("OpenBtn");
            _closeGallaryBtn = _panel.FindById<ButtonNode>("CloseGallaryBtn");
            _tutorialBtn = _panel.FindById<ButtonNode>("TutorialBtn");
            _rulesBtn = _panel.FindById<ButtonNode>("RulesBtn");
            _prizesBtn = _panel.FindById<ButtonNode>("PrizesBtn");
            _historyBtn = _panel.FindById<ButtonNode>("HistoryBtn");
            _smallIndication = _panel.FindById<ControlNode>("SmallIndication");
            _archiveBtn = _panel.FindById<ButtonNode>("ArchiveBtn");
            _closeBtn = _panel.FindById<ButtonNode>("CloseBtn");
            _smallIndicationTxt = _smallIndication.FindById<BitmapTextNode>("SmallIndicationTxt");

            base.InitializeComponents();
        }
    }
}
