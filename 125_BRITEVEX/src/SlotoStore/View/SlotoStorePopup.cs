/*
 * Binds a store popup scene to code and gives a presenter simple calls to drive it.
 * InitializeComponents looks up named nodes from the scene object into public fields. The other
 * methods then write text into those nodes, swap the background, install a scrollable table sized
 * to the landscape screen, and post named events to the nodes' state machines. Loyalty status
 * names and timer templates are not hard-coded: they are read from text nodes in the scene. The
 * constructor calls HandleCloseButton on _closeBtn, so the node lookups must already be done when
 * the base constructor returns.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.Text;
using BRITEVEX.Machines.Shared;
using BRITEVEX.SlotoStore.Presenter.Interfaces;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.SlotoStore.View
{
    /// <summary>
    /// The attribute ties this view to its scene resource path, built by the Main screen
    /// constructor as a V3 scene.
    /// </summary>
    [SceneResource("SlotoStore/Popup/sceneMainPage@.object", ScreenConstructor.Main, SceneVersion.V3)]
    public class SlotoStorePopup : PopupV3<Unit>, ISlotoStorePopup, ISlotoStoreNavigationBar
    {
        /// <summary>
        /// Used only by SetupScrollSizes, to get the landscape screen corners.
        /// </summary>
        private readonly ScreenSettings _screenSettings;

        /// <summary>
        /// These fields are filled by InitializeComponents from scene ids and stay null until it
        /// runs; the names must match the ids in the scene file.
        /// </summary>
        public ControlNode _slotoStorePopup;
        public ControlNode _containerAnimation;
        public ContainerNode _bgContainer;
        public ContainerNode _optionsContainer;
        public ScreenAlignmentNode _trs;
        public ContainerNode _slotoBucksBalance;
        public ContainerNode _sideBarContainer;
        public ButtonNode _closeBtn;
        public ContainerNode _timer;
        public ContainerNode _stampItContainer;
        public TileNode _defaultBg;
        public ControlNode _trsIcon;
        public BitmapTextNode _txt_trs1;
        public ContainerNode _text_loc;
        public ControlNode _tutorialTooltips;
        public BitmapTextNode _txt_slotoBucks;
        public ContainerNode _texts;
        public BitmapTextNode _txtTimer;
        public BitmapTextNode _txtStoreBonus;
        public ContainerNode _text_loctexts;
        public BitmapTextNode _txt_trs0;
        public BitmapTextNode _txtHoursMin;
        public BitmapTextNode _txtHours;
        public BitmapTextNode _txtMin;
        public BitmapTextNode _txt_trs0_BlackDiamond;
        public BitmapTextNode _txt_trs0_RoyalDiamond;
        public BitmapTextNode _txt_trs0_Diamond;
        public BitmapTextNode _txt_trs0_Platinum;
        public BitmapTextNode _txt_trs0_Gold;
        public BitmapTextNode _txt_trs0_Silver;
        public BitmapTextNode _txt_trs0_Bronze;

        public ContainerNode SideBarContainer { get { return _sideBarContainer; } }

        public Rectangle ScrollBounds { get { return _optionsContainer.BoundingRect; } }

        public ContainerNode StampCardsContainer { get { return _stampItContainer; } }

        public BitmapTextNode TrsUserLevelContainer { get { return _txt_trs1; } }

        public BitmapTextNode TrsGetStatusNameContainer { get { return _txt_trs0; } }

        public ControlNode TrsIconContainer { get { return _trsIcon; } }

        /// <summary>
        /// These return template texts taken from the scene's timer text nodes, not the live
        /// countdown, which UpdateCountDownTimer writes into _txtTimer.
        /// </summary>
        public string TimerTextHoursMinutes { get { return TxtHoursMinText; } }

        public string TimerTextMinutes { get { return TxtMinText; } }

        public string TimerTextHours { get { return TxtHoursText; } }

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw a null reference.
        /// </summary>
        public event Action Disposing = () => { };

        public event Action PopupShown = () => { };

        public SlotoStorePopup(ContainerNode node, IHierarchicContentManager contentManager, ScreenSettings screenSettings) : base(node, contentManager)
        {
            _screenSettings = screenSettings;
            HandleCloseButton(_closeBtn);
        }

        public void ReplaceDefaultBackground(WebImageCachedNode webImageNode)
        {
            _bgContainer.AddChild(webImageNode);
            // The default tile is hidden rather than removed, so it stays in the tree behind the
            // added web image.
            _defaultBg.Hidden = true;
        }

        public override void OnShow()
        {
            // The "show" state machine event is posted before PopupShown is raised, so subscribers
            // run after the show animation has been requested.
            SlotoStorePopup_Show();
            PopupShown();
        }

        public void AddScroll(TableNode scroll)
        {
            // ToArray copies the matching children first, because removing them while still
            // enumerating Children would change the collection under the loop. Only TableNode
            // children are removed, so calling AddScroll again replaces the old table and leaves
            // other children in place.
            foreach (var child in _optionsContainer.Children.Where(child => child is TableNode).ToArray())
            {
                _optionsContainer.RemoveChild(child);
            }

            // Sizes are set before the table is added to the container.
            SetupScrollSizes(_optionsContainer, scroll);
            _optionsContainer.AddChild(scroll);
        }

        private void SetupScrollSizes(ContainerNode scrollContainer, TableNode tableNode)
        {
            // The screen corners are mapped into the container's local space with the inverted
            // transform. The viewport size is the local position of the screen's bottom-right
            // corner, so it is measured from the container origin. For example, with scale 1, a
            // container origin at screen x 100 and a screen 1024 wide, rightBottom.X is 924 and
            // the viewport is 924 wide.
            var transform = scrollContainer.CalculateTransformModel();
            var screenLeftTop = _screenSettings.LandscapeCoordinateSystem.GetLeftTop();
            var leftTop = transform.InvertTransformVector(ref screenLeftTop);
            var screenRightBottom = _screenSettings.LandscapeCoordinateSystem.GetRightBottom();
            var rightBottom = transform.InvertTransformVector(ref screenRightBottom);
            
            tableNode.ViewportSize = new Size(
                (int)rightBottom.X, 
                (int)rightBottom.Y);
            // The touch area starts at the screen's left edge in local space and spans the full
            // screen width. Its top is the container origin and its height is the container
            // height. In the same example, leftTop.X is -100, so the area runs from x -100 with
            // width 1024. The int casts truncate fractional coordinates.
            tableNode.TouchableArea = new Rectangle(
                (int)leftTop.X,
                0,
                (int)(rightBottom.X - leftTop.X),
                scrollContainer.BoundingRect.Height);
        }

        public void SetStatusName(LoyaltyStatus status)
        {
            // Any status outside the seven handled cases throws from GetStatusName, and the text
            // is left unchanged.
            _txt_trs0.TextLineRenderer.Text = GetStatusName(status);
        }

        public void UpdateCountDownTimer(string secondsLeft)
        {
            // Each update makes the timer visible; nothing in this class hides it again.
            _timer.Hidden = false;
            _txtTimer.TextLineRenderer.Text = secondsLeft;
        }

        /// <summary>
        /// The empty body replaces the base handling, so the back button does nothing on this popup
        /// and it closes only through other paths such as the close button.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing is raised only on an explicit dispose, not on the finalizer path. It is
            // raised before base.Dispose, so subscribers still run before the base class releases
            // its resources.
            if (disposing)
            {
                Disposing();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each status name comes from a text node in the scene, so the shown name follows the
        /// scene's localized text. An enum value not listed here throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetStatusName(LoyaltyStatus status)
        {
            switch (status)
            {
                case LoyaltyStatus.Bronze:
                    return TxtTrs0BronzeText;
                case LoyaltyStatus.Silver:
                    return TxtTrs0SilverText;
                case LoyaltyStatus.Gold:
                    return TxtTrs0GoldText;
                case LoyaltyStatus.Platinum:
                    return TxtTrs0PlatinumText;
                case LoyaltyStatus.Diamond:
                    return TxtTrs0DiamondText;
                case LoyaltyStatus.RoyalDiamond:
                    return TxtTrs0RoyalDiamondText;
                case LoyaltyStatus.BlackDiamond:
                    return TxtTrs0BlackDiamondText;
                default:
                    throw new ArgumentOutOfRangeException($"TRS loyalty status has a wrong value: {status}");
            }
        }

        #region auto-generated Scene-related logic

        /// <summary>
        /// Each call posts a fixed event name to a node's state machine; the strings must match the
        /// state machine event names defined in the scene, including their case.
        /// </summary>
        public void SlotoStorePopup_Default() { _slotoStorePopup.PostStateMachineEvent("default"); }

        public void SlotoStorePopup_Show() { _slotoStorePopup.PostStateMachineEvent("show"); }

        public void TrsIcon_ShowUnderMaintenance() { _trsIcon.PostStateMachineEvent("ShowUnderMaintenance"); }

        public void TrsIcon_ShowBronze() { _trsIcon.PostStateMachineEvent("ShowBronze"); }

        public void TrsIcon_ShowSilver() { _trsIcon.PostStateMachineEvent("ShowSilver"); }

        public void TrsIcon_ShowGold() { _trsIcon.PostStateMachineEvent("ShowGold"); }

        public void TrsIcon_ShowPlatinum() { _trsIcon.PostStateMachineEvent("ShowPlatinum"); }

        public void TrsIcon_ShowDiamond() { _trsIcon.PostStateMachineEvent("ShowDiamond"); }

        public void TrsIcon_ShowRoyalDiamond() { _trsIcon.PostStateMachineEvent("ShowRoyalDiamond"); }

        public void TrsIcon_ShowBlackDiamond() { _trsIcon.PostStateMachineEvent("ShowBlackDiamond"); }

        public void TutorialTooltips_Hide() { _tutorialTooltips.PostStateMachineEvent("Hide"); }

        public void TutorialTooltips_ShowTooltip() { _tutorialTooltips.PostStateMachineEvent("ShowTooltip"); }

        public void TutorialTooltips_FadeoutTooltip() { _tutorialTooltips.PostStateMachineEvent("FadeoutTooltip"); }

        public void CloseBtn_NoSoundHover() { _closeBtn.PostStateMachineEvent("noSoundHover"); }

        public void CloseBtn_YesSoundHover() { _closeBtn.PostStateMachineEvent("yesSoundHover"); }

        public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }

        public void CloseBtn_Hide() { _closeBtn.PostStateMachineEvent("hide"); }

        /// <summary>
        /// Each lookup searches inside a node found earlier, so the order matters: parents must be
        /// found before their children. Two different nodes share the id "texts"; they are told
        /// apart by their parents, Timer for _texts and text_loc for _text_loctexts.
        /// base.InitializeComponents runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _slotoStorePopup = _sceneObject.FindById<ControlNode>("SlotoStorePopup");
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _bgContainer = _slotoStorePopup.FindById<ContainerNode>("bgContainer");
            _optionsContainer = _slotoStorePopup.FindById<ContainerNode>("optionsContainer");
            _trs = _slotoStorePopup.FindById<ScreenAlignmentNode>("trs");
            _slotoBucksBalance = _slotoStorePopup.FindById<ContainerNode>("slotoBucksBalance");
            _sideBarContainer = _slotoStorePopup.FindById<ContainerNode>("SideBarContainer");
            _closeBtn = _slotoStorePopup.FindById<ButtonNode>("CloseBtn");
            _timer = _slotoStorePopup.FindById<ContainerNode>("Timer");
            _stampItContainer = _slotoStorePopup.FindById<ContainerNode>("StampItContainer");
            _defaultBg = _bgContainer.FindById<TileNode>("defaultBg");
            _trsIcon = _trs.FindById<ControlNode>("trsIcon");
            _txt_trs1 = _trs.FindById<BitmapTextNode>("txt_trs1");
            _text_loc = _trs.FindById<ContainerNode>("text_loc");
            _tutorialTooltips = _slotoBucksBalance.FindById<ControlNode>("TutorialTooltips");
            _txt_slotoBucks = _slotoBucksBalance.FindById<BitmapTextNode>("txt_slotoBucks");
            _texts = _timer.FindById<ContainerNode>("texts");
            _txtTimer = _timer.FindById<BitmapTextNode>("txtTimer");
            _txtStoreBonus = _timer.FindById<BitmapTextNode>("txtStoreBonus");
            _text_loctexts = _text_loc.FindById<ContainerNode>("texts");
            _txt_trs0 = _text_loc.FindById<BitmapTextNode>("txt_trs0");
            _txtHoursMin = _texts.FindById<BitmapTextNode>("txtHoursMin");
            _txtHours = _texts.FindById<BitmapTextNode>("txtHours");
            _txtMin = _texts.FindById<BitmapTextNode>("txtMin");
            _txt_trs0_BlackDiamond = _text_loctexts.FindById<BitmapTextNode>("txt_trs0_BlackDiamond");
            _txt_trs0_RoyalDiamond = _text_loctexts.FindById<BitmapTextNode>("txt_trs0_RoyalDiamond");
            _txt_trs0_Diamond = _text_loctexts.FindById<BitmapTextNode>("txt_trs0_Diamond");
            _txt_trs0_Platinum = _text_loctexts.FindById<BitmapTextNode>("txt_trs0_Platinum");
            _txt_trs0_Gold = _text_loctexts.FindById<BitmapTextNode>("txt_trs0_Gold");
            _txt_trs0_Silver = _text_loctexts.FindById<BitmapTextNode>("txt_trs0_Silver");
            _txt_trs0_Bronze = _text_loctexts.FindById<BitmapTextNode>("txt_trs0_Bronze");
            base.InitializeComponents();
        }

        /// <summary>
        /// These read the node's visual text on each access, so they reflect whatever text the
        /// scene node holds at that moment.
        /// </summary>
        public string TxtTrs0BlackDiamondText { get { return _txt_trs0_BlackDiamond.GetVisualText(); } }

        public string TxtTrs0RoyalDiamondText { get { return _txt_trs0_RoyalDiamond.GetVisualText(); } }

        public string TxtTrs0DiamondText { get { return _txt_trs0_Diamond.GetVisualText(); } }

        public string TxtTrs0PlatinumText { get { return _txt_trs0_Platinum.GetVisualText(); } }

        public string TxtTrs0GoldText { get { return _txt_trs0_Gold.GetVisualText(); } }

        public string TxtTrs0SilverText { get { return _txt_trs0_Silver.GetVisualText(); } }

        public string TxtTrs0BronzeText { get { return _txt_trs0_Bronze.GetVisualText(); } }

        public string TxtHoursMinText { get { return _txtHoursMin.GetVisualText(); } }

        public string TxtHoursText { get { return _txtHours.GetVisualText(); } }

        public string TxtMinText { get { return _txtMin.GetVisualText(); } }

        #endregion
    }
}
