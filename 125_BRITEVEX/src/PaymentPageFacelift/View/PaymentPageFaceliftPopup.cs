/*
 * Code-behind for the payment page popup scene. InitializeComponents binds each public node field
 * by looking up ids in the loaded scene tree, and the rest of the class exposes those nodes and
 * drives them. Callers reach controls through the interface properties and switch visuals by
 * posting named events to node state machines. They also set texts such as the loyalty line, whose
 * wording is read from per-tier text nodes in the same scene. Banner visibility is kept both as
 * scissor clipping on the items mask and as a private flag that GetStickyAreaOffset reads, and
 * explicit disposal raises Disposing before the base popup is disposed.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.PaymentPageFacelift.Enum;
using BRITEVEX.PaymentPageFacelift.Presenter.Contracts;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Trs.API.Model.Loyalty;
using System;
using System.Collections.Generic;

namespace BRITEVEX.PaymentPageFacelift.View
{
    /// <summary>
    /// Both attributes name the same scene path; MultiSceneResource adds a second path, and the
    /// popup factory asks UIFactory.Create for MultiSceneResourceAttribute together with an integer
    /// tag.
    /// </summary>
    [SceneResource("PaymentPageFacelift/Main/scenePaymentPageFaceliftMain@.object", ScreenConstructor.CenteredIn1024x768, SceneVersion.Version2)]
    [MultiSceneResource(SceneVersion.Version2, "PaymentPageFacelift/Main/scenePaymentPageFaceliftMain@.object", "SlotoPaymentPageFacelift/Main/scenePaymentPageFaceliftMain@.object")]
    public class PaymentPageFaceliftPopup : PopupV3<Unit>, IPaymentPageFaceliftPopup, IPaymentBannerContainer, IPresenterView
    {
        #region Controls in scene

        /// <summary>
        /// Each field stays null until InitializeComponents assigns it, so the properties and
        /// methods below that dereference them only work after the scene has been initialized.
        /// </summary>
        public ControlNode _paymentPageFaceliftMain;
        public SpriteNode _titleOffset;
        public SpriteNode _ratioCoff;
        public SpriteNode _offerOffset;
        public ContainerNode _position;
        public RasterizerNode _ppItemsContainerMask;
        public ContainerNode _stickyBannerContainer;
        public ControlNode _storeBonus;
        public ScreenAlignmentNode _trs;
        public ScreenAlignmentNode _slotoBucksBalance;
        public ButtonNode _btn_x;
        public ButtonNode _btn_inf;
        public ControlNode _arrowsL;
        public ControlNode _arrowsR;
        public ContainerNode _stampItContainer;
        public RasterizerNode _titleImageContainer;
        public ContainerNode _ppItemsContainer;
        public ContainerNode _container;
        public ContainerNode _collect;
        public ControlNode _trsIcon;
        public BitmapTextNode _txt_trs1;
        public ContainerNode _text_loc;
        public BitmapTextNode _txt_slotoBucks;
        public ButtonNode _arrowLeft;
        public ButtonNode _arrowRight;
        public ContainerNode _texts;
        public BitmapTextNode _txt_trs0;
        public BitmapTextNode _txt_trs0_BlackDiamond;
        public BitmapTextNode _txt_trs0_RoyalDiamond;
        public BitmapTextNode _txt_trs0_Diamond;
        public BitmapTextNode _txt_trs0_Platinum;
        public BitmapTextNode _txt_trs0_Gold;
        public BitmapTextNode _txt_trs0_Silver;
        public BitmapTextNode _txt_trs0_Bronze;

        #endregion

        /// <summary>
        /// A no-op handler is attached at construction, so Invoke in Dispose works even with no
        /// subscribers.
        /// </summary>
        public event Action Disposing = () => { };

        /// <summary>
        /// Only SetBannerVisible changes this flag, and GetStickyAreaOffset reports a banner width
        /// only while it is true.
        /// </summary>
        private bool _stickyAreaVisible = false;

        public PaymentPageFaceliftPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        #region IPaymentPageFaceliftPopup implementation

        /// <summary>
        /// Returns the close button node itself, so callers can hook its input directly as well as
        /// use the Btn_x state methods.
        /// </summary>
        public ButtonNode XButton
        {
            get { return _btn_x; }
        }

        public Monosyne.Scene.V3.Widgets.ButtonNode InfoButton
        {
            get { return _btn_inf; }
        }

        /// <summary>
        /// Returns the ArrowsL group node, not the ArrowLeft button inside it; RightArrow likewise
        /// returns the ArrowsR group.
        /// </summary>
        public ControlNode LeftArrow
        {
            get { return _arrowsL; }
        }

        public ControlNode RightArrow
        {
            get { return _arrowsR; }
        }

        /// <summary>
        /// Exposed as AbstractNode although the field is a SpriteNode; GetTitleOffset uses the same
        /// node for its measurement.
        /// </summary>
        public AbstractNode TitleOffset
        {
            get { return _titleOffset; }
        }

        public RasterizerNode TitleImageContainer
        {
            get { return _titleImageContainer; }
        }

        public ContainerNode StampItContainer
        {
            get { return _stampItContainer; }
        }

        public ControlNode PaymentPageMain
        {
            get { return _paymentPageFaceliftMain; }
        }

        public ContainerNode ItemsContainer
        {
            get { return _ppItemsContainer; }
        }

        /// <summary>
        /// Returns the "Container" child of the store bonus node rather than _storeBonus itself, so
        /// store bonus state changes still go through StoreBonusActive and StoreBonusCollected.
        /// </summary>
        public ContainerNode StoreBonusContainer
        {
            get { return _container; }
        }

        public BitmapTextNode TrsTextFirstLine
        {
            get { return _txt_trs0; }
        }

        public ControlNode TrsIcon
        {
            get { return _trsIcon; }
        }
        #endregion

        #region IPaymentPageFaceliftPopup implementation. Visual parameters

        /// <summary>
        /// This event name is handed to callers as a plain string; it has to match a name the scene
        /// actually raises, since nothing here checks it.
        /// </summary>
        public string EnteringFinishedEvent
        {
            get { return "opening_finish"; }
        }

        /// <summary>
        /// Returns the base popup's EventFilters list, so filters that callers add to it apply to
        /// this popup.
        /// </summary>
        public IList<IEventFilter> ViewEventFilters
        {
            get
            {
                return EventFilters;
            }
        }

        /// <summary>
        /// The popup serves as its own content view.
        /// </summary>
        public IContentViewWithResult<Unit, AbstractNode> PopupContent
        {
            get { return this; }
        }

        public Game GameProvider
        {
            get { return Game; }
        }

        #endregion

        /// <summary>
        /// Closes with Unit.Nothing because the popup result carries no value.
        /// </summary>
        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Interface entry points that forward to the region methods posting "Collected" and
        /// "Active" to the store bonus node.
        /// </summary>
        public void StoreBonusCollected()
        {
            this.StoreBonus_Collected();
        }

        public void StoreBonusActive()
        {
            this.StoreBonus_Active();
        }

        /// <summary>
        /// The status is mapped through GetStatusName first, so a value outside the seven handled
        /// tiers throws before any text is changed.
        /// </summary>
        public void SetTrsFirstLineText(LoyaltyStatus loyaltyStatus)
        {
            _txt_trs0.TextLineRenderer.Text = GetStatusName(loyaltyStatus);
        }

        public void SetUserLevelText(string text)
        {
            _txt_trs1.TextLineRenderer.Text = text;
        }

        /// <summary>
        /// Right edge of the titleOffset sprite, found as its X position plus its width; for
        /// example, X 40 and width 200 give 240.
        /// </summary>
        public float GetTitleOffset()
        {
            return _titleOffset.TransformModel.PositionX + _titleOffset.BoundingRect.Width;
        }

        /// <summary>
        /// Moves the title clip area to (leftPos, 0) and replaces its width while keeping its
        /// height; for example, width 300 and leftPos 120 give a 300-wide rectangle placed at x
        /// 120.
        /// </summary>
        public void SetTitleImageSize(int width, float leftPos)
        {
            _titleImageContainer.TransformModel.Position = new Vector2D(leftPos, 0);
            _titleImageContainer.BoundingRect = new Rectangle(0, 0, width, _titleImageContainer.BoundingRect.Height);
            // The scissor is a separate value, so without this assignment it would keep the
            // previous bounds and clip the title to its old width.
            _titleImageContainer.RasterizerModel.Scissor = _titleImageContainer.BoundingRect;
        }

        /// <summary>
        /// Disposing is raised only on explicit disposal and before base.Dispose, so handlers run
        /// before the base popup is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing.Invoke();
            }

            base.Dispose(disposing);
        }

        #region Private methods

        /// <summary>
        /// Reads the display string from the scene text node for the given tier, so the wording
        /// comes from the scene rather than from code; any other enum value throws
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
                    throw new ArgumentOutOfRangeException(string.Format("TRS loyalty status has a wrong value: {0}", status));
            }
        }
        #endregion

        #region IPaymentBannerContainer implementation

        /// <summary>
        /// For Banner, the width counts only while the banner is marked visible: a container 180
        /// wide returns 180 when visible and 0 when hidden. Offer always returns the width of the
        /// offerOffset sprite, and any other offset type returns 0.
        /// </summary>
        public int GetStickyAreaOffset(StickyAreaOffsetType offsetType)
        {
            switch (offsetType)
            {
                case StickyAreaOffsetType.Banner:
                    return _stickyAreaVisible ? _stickyBannerContainer.BoundingRect.Width : 0;

                case StickyAreaOffsetType.Offer:
                    return _offerOffset.BoundingRect.Width;
            }

            return 0;
        }

        public ContainerNode BannerContainer
        {
            get { return _stickyBannerContainer; }
        }

        /// <summary>
        /// Clipping on the items mask and the offset flag change together, which keeps content
        /// clipping and GetStickyAreaOffset in step.
        /// </summary>
        public void SetBannerVisible(bool visible)
        {
            _ppItemsContainerMask.RasterizerModel.ScissorEnable = visible;
            _stickyAreaVisible = visible;
        }
        #endregion

        #region PaymentPageFaceliftMain interaction

        /// <summary>
        /// Each interaction method posts a named event to one node's state machine; the string must
        /// match an event the scene defines, as nothing here checks it.
        /// </summary>
        public void PaymentPageFaceliftMain_Default()
        {
            _paymentPageFaceliftMain.PostStateMachineEvent("default");
        }

        public void PaymentPageFaceliftMain_Show()
        {
            _paymentPageFaceliftMain.PostStateMachineEvent("show");
        }

        #endregion

        #region StoreBonus interaction

        public void StoreBonus_Active()
        {
            _storeBonus.PostStateMachineEvent("Active");
        }

        public void StoreBonus_Collected()
        {
            _storeBonus.PostStateMachineEvent("Collected");
        }

        #endregion

        #region TrsIcon interaction

        /// <summary>
        /// The tier icon has one event per tier plus ShowUnderMaintenance, and the caller chooses
        /// which to post, unlike the text line, whose status is mapped in this class.
        /// </summary>
        public void TrsIcon_ShowUnderMaintenance()
        {
            _trsIcon.PostStateMachineEvent("ShowUnderMaintenance");
        }

        public void TrsIcon_ShowBronze()
        {
            _trsIcon.PostStateMachineEvent("ShowBronze");
        }

        public void TrsIcon_ShowSilver()
        {
            _trsIcon.PostStateMachineEvent("ShowSilver");
        }

        public void TrsIcon_ShowGold()
        {
            _trsIcon.PostStateMachineEvent("ShowGold");
        }

        public void TrsIcon_ShowPlatinum()
        {
            _trsIcon.PostStateMachineEvent("ShowPlatinum");
        }

        public void TrsIcon_ShowDiamond()
        {
            _trsIcon.PostStateMachineEvent("ShowDiamond");
        }

        public void TrsIcon_ShowRoyalDiamond()
        {
            _trsIcon.PostStateMachineEvent("ShowRoyalDiamond");
        }

        public void TrsIcon_ShowBlackDiamond()
        {
            _trsIcon.PostStateMachineEvent("ShowBlackDiamond");
        }

        #endregion

        #region Btn_x interaction

        /// <summary>
        /// Hover has two event variants, and which one is posted is left to the caller; the info
        /// and arrow buttons follow the same pattern.
        /// </summary>
        public void Btn_x_Up()
        {
            _btn_x.PostStateMachineEvent("up");
        }

        public void Btn_x_NoSoundHover()
        {
            _btn_x.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_x_YesSoundHover()
        {
            _btn_x.PostStateMachineEvent("yesSoundHover");
        }

        #endregion

        #region Btn_inf interaction

        public void Btn_inf_Up()
        {
            _btn_inf.PostStateMachineEvent("up");
        }

        public void Btn_inf_NoSoundHover()
        {
            _btn_inf.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_inf_YesSoundHover()
        {
            _btn_inf.PostStateMachineEvent("yesSoundHover");
        }

        #endregion

        #region ArrowsL interaction

        public void ArrowsL_Show()
        {
            _arrowsL.PostStateMachineEvent("show");
        }

        public void ArrowsL_Hide()
        {
            _arrowsL.PostStateMachineEvent("hide");
        }

        #endregion

        #region ArrowLeft interaction

        public void ArrowLeft_NoSoundHover()
        {
            _arrowLeft.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowLeft_YesSoundHover()
        {
            _arrowLeft.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowLeft_Up()
        {
            _arrowLeft.PostStateMachineEvent("up");
        }

        /// <summary>
        /// "dis" is posted to the ArrowLeft button itself, while ArrowsL_Show and ArrowsL_Hide act
        /// on the group that contains it.
        /// </summary>
        public void ArrowLeft_Dis()
        {
            _arrowLeft.PostStateMachineEvent("dis");
        }

        #endregion

        #region ArrowsR interaction

        public void ArrowsR_Show()
        {
            _arrowsR.PostStateMachineEvent("show");
        }

        public void ArrowsR_Hide()
        {
            _arrowsR.PostStateMachineEvent("hide");
        }

        #endregion

        #region ArrowRight interaction

        public void ArrowRight_NoSoundHover()
        {
            _arrowRight.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowRight_YesSoundHover()
        {
            _arrowRight.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowRight_Up()
        {
            _arrowRight.PostStateMachineEvent("up");
        }

        public void ArrowRight_Dis()
        {
            _arrowRight.PostStateMachineEvent("dis");
        }

        #endregion

        /// <summary>
        /// Lookups run from the top down, with each child searched under its already bound parent
        /// (titleImageContainer under position, texts under text_loc), so a parent's line must stay
        /// above its children's.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Only this root lookup is made on _sceneObject; every other lookup starts from a node
            // found through it.
            _paymentPageFaceliftMain        = _sceneObject.FindById<ControlNode>("paymentPageFaceliftMain");
            _titleOffset                    = _paymentPageFaceliftMain.FindById<SpriteNode>("titleOffset");
            _ratioCoff                      = _paymentPageFaceliftMain.FindById<SpriteNode>("ratioCoff");
            _offerOffset                    = _paymentPageFaceliftMain.FindById<SpriteNode>("offerOffset");
            _position                       = _paymentPageFaceliftMain.FindById<ContainerNode>("position");
            _ppItemsContainerMask           = _paymentPageFaceliftMain.FindById<RasterizerNode>("ppItemsContainerMask");
            _stickyBannerContainer          = _paymentPageFaceliftMain.FindById<ContainerNode>("stickyBannerContainer");
            _storeBonus                     = _paymentPageFaceliftMain.FindById<ControlNode>("storeBonus");
            _trs                            = _paymentPageFaceliftMain.FindById<ScreenAlignmentNode>("trs");
            _slotoBucksBalance              = _paymentPageFaceliftMain.FindById<ScreenAlignmentNode>("slotoBucksBalance");
            _btn_x                          = _paymentPageFaceliftMain.FindById<ButtonNode>("btn_x");
            _btn_inf                        = _paymentPageFaceliftMain.FindById<ButtonNode>("btn_inf");
            _arrowsL                        = _paymentPageFaceliftMain.FindById<ControlNode>("ArrowsL");
            _arrowsR                        = _paymentPageFaceliftMain.FindById<ControlNode>("ArrowsR");
            _stampItContainer               = _paymentPageFaceliftMain.FindById<ContainerNode>("StampItContainer");
            _titleImageContainer            = _position.FindById<RasterizerNode>("titleImageContainer");
            _ppItemsContainer               = _ppItemsContainerMask.FindById<ContainerNode>("ppItemsContainer");
            // Container and Collect are both children of storeBonus, and only Container is
            // exposed, through StoreBonusContainer.
            _container                      = _storeBonus.FindById<ContainerNode>("Container");
            _collect                        = _storeBonus.FindById<ContainerNode>("Collect");
            _trsIcon                        = _trs.FindById<ControlNode>("trsIcon");
            _txt_trs1                       = _trs.FindById<BitmapTextNode>("txt_trs1");
            _text_loc                       = _trs.FindById<ContainerNode>("text_loc");
            _txt_slotoBucks                 = _slotoBucksBalance.FindById<BitmapTextNode>("txt_slotoBucks");
            _arrowLeft                      = _arrowsL.FindById<ButtonNode>("ArrowLeft");
            _arrowRight                     = _arrowsR.FindById<ButtonNode>("ArrowRight");
            _texts                          = _text_loc.FindById<ContainerNode>("texts");
            // txt_trs0 and the per-tier nodes share the text_loc branch; only txt_trs0 is
            // rewritten, and the tier nodes are only read.
            _txt_trs0                       = _text_loc.FindById<BitmapTextNode>("txt_trs0");
            _txt_trs0_BlackDiamond          = _texts.FindById<BitmapTextNode>("txt_trs0_BlackDiamond");
            _txt_trs0_RoyalDiamond          = _texts.FindById<BitmapTextNode>("txt_trs0_RoyalDiamond");
            _txt_trs0_Diamond               = _texts.FindById<BitmapTextNode>("txt_trs0_Diamond");
            _txt_trs0_Platinum              = _texts.FindById<BitmapTextNode>("txt_trs0_Platinum");
            _txt_trs0_Gold                  = _texts.FindById<BitmapTextNode>("txt_trs0_Gold");
            _txt_trs0_Silver                = _texts.FindById<BitmapTextNode>("txt_trs0_Silver");
            _txt_trs0_Bronze                = _texts.FindById<BitmapTextNode>("txt_trs0_Bronze");

            // Base initialization runs after every field has been bound.
            base.InitializeComponents();
        }

        /// <summary>
        /// Each of these getters reads the text shown by its tier's scene node on every call, and
        /// GetStatusName chooses among them.
        /// </summary>
        public string TxtTrs0BlackDiamondText
        {
            get { return _txt_trs0_BlackDiamond.GetVisualText(); }
        }

        public string TxtTrs0RoyalDiamondText
        {
            get { return _txt_trs0_RoyalDiamond.GetVisualText(); }
        }

        public string TxtTrs0DiamondText
        {
            get { return _txt_trs0_Diamond.GetVisualText(); }
        }

        public string TxtTrs0PlatinumText
        {
            get { return _txt_trs0_Platinum.GetVisualText(); }
        }

        public string TxtTrs0GoldText
        {
            get { return _txt_trs0_Gold.GetVisualText(); }
        }

        public string TxtTrs0SilverText
        {
            get { return _txt_trs0_Silver.GetVisualText(); }
        }

        public string TxtTrs0BronzeText
        {
            get { return _txt_trs0_Bronze.GetVisualText(); }
        }
    }
}
