/*
 * Binds the large store option scene to a tile view that presenters drive through several view
 * interfaces. InitializeComponents resolves named nodes from the scene into the public fields. The
 * constructor wires the buy and mute buttons to this class's events, so those fields must already
 * be resolved when its body runs. Most public methods post one fixed event name to one node's
 * state machine, so visuals change through transitions defined in the scene. Content arrives
 * through SetData, which forwards only the first tile content entry via OnTileContentReceived, and
 * Dispose detaches the button handlers and raises Disposing.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Renderers.MaskedBitmap;
using Monosyne.Scene.V3.Widgets.Renderers.Text;
using SF.Common.UI;
using SF.UI.Resources;
using BRITEVEX.SlotoStore.Helpers.Visual;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.View.Tiles
{
    /// <summary>
    /// Scene file this control is tied to; the ids looked up in InitializeComponents refer to nodes
    /// inside it.
    /// </summary>
    [SceneResource("SlotoStore/Option/sceneSlotoStoreOptionLarge.object")]
    public class SlotoStoreLargeTile : UIControlV3,
        ISlotoStoreAdvertisementTileView,
        ISlotoStoreTileView,
        ISlotoStorePaymentPageTileView,
        ISlotoStoreDynamicContentTileView
    {
        #region Events

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action<SlotoStoreTileContent> OnTileContentReceived = a => { };
        public event Action BuyClicked = () => { };
        public event Action MuteClicked = () => { };
        public event Action UnMuteClicked = () => { };

        #endregion

        #region State Machine

        /// <summary>
        /// Each method in this region posts one fixed event name to one node's state machine. The
        /// strings have to match the transitions defined for that node in the scene, and the
        /// compiler cannot catch a misspelled name.
        /// </summary>
        public void SlotoStoreOptionLarge_Static()
        {
            _slotoStoreOptionLarge.PostStateMachineEvent("static");
        }

        public void SlotoStoreOptionLarge_Jump()
        {
            _slotoStoreOptionLarge.PostStateMachineEvent("jump");
        }

        public void Tile_ShowOption()
        {
            _tile.PostStateMachineEvent("showOption");
        }

        public void Tile_ShowStoreBonus()
        {
            _tile.PostStateMachineEvent("showStoreBonus");
        }

        public void Tile_CollectedStoreBonus()
        {
            _tile.PostStateMachineEvent("collectedStoreBonus");
        }

        public void Tile_ShowAdvertisementImage()
        {
            _tile.PostStateMachineEvent("showAdvertisementImage");
        }

        public void Tile_ShowAdvertisementVideo()
        {
            _tile.PostStateMachineEvent("showAdvertisementVideo");
        }

        public void BenefitBox_KeyBenefits()
        {
            _benefitBox.PostStateMachineEvent("keyBenefits");
        }

        public void BenefitBox_ExpandBenefits()
        {
            _benefitBox.PostStateMachineEvent("expandBenefits");
        }

        public void BenefitBox_ShrinkBenefits()
        {
            _benefitBox.PostStateMachineEvent("shrinkBenefits");
        }

        public void BenefitBox_Default()
        {
            _benefitBox.PostStateMachineEvent("default");
        }

        public void BtnInfo_NoSoundHover()
        {
            _btnInfo.PostStateMachineEvent("noSoundHover");
        }

        public void BtnInfo_YesSoundHover()
        {
            _btnInfo.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnInfo_Up()
        {
            _btnInfo.PostStateMachineEvent("up");
        }

        public void BtnInfo_Expand()
        {
            _btnInfo.PostStateMachineEvent("expand");
        }

        public void BtnInfo_Up1()
        {
            _btnInfo.PostStateMachineEvent("up1");
        }

        public void BtnInfo_Shrink()
        {
            _btnInfo.PostStateMachineEvent("shrink");
        }

        public void BtnInfo_Default()
        {
            _btnInfo.PostStateMachineEvent("default");
        }

        public void IconContainer_Static()
        {
            _iconContainer.PostStateMachineEvent("static");
        }

        public void IconContainer_Hide()
        {
            _iconContainer.PostStateMachineEvent("hide");
        }

        public void IconContainer_Show()
        {
            _iconContainer.PostStateMachineEvent("show");
        }

        public void Icons_Coins()
        {
            _icons.PostStateMachineEvent("coins");
        }

        public void Icons_Gems()
        {
            _icons.PostStateMachineEvent("gems");
        }

        public void Icons_Dynamic()
        {
            _icons.PostStateMachineEvent("dynamic");
        }

        public void Icons_DynamicRegular()
        {
            _icons.PostStateMachineEvent("dynamicRegular");
        }

        public void TxtContainer_Static()
        {
            _txtContainer.PostStateMachineEvent("static");
        }

        public void TxtContainer_ShowTop()
        {
            _txtContainer.PostStateMachineEvent("showTop");
        }

        public void TxtContainer_ShowMiddle()
        {
            _txtContainer.PostStateMachineEvent("showMiddle");
        }

        public void TxtContainer_PromoAnim()
        {
            _txtContainer.PostStateMachineEvent("promoAnim");
        }

        public void Timer_Default()
        {
            _timer.PostStateMachineEvent("default");
        }

        public void Timer_Show()
        {
            _timer.PostStateMachineEvent("show");
        }

        /// <summary>
        /// These read back the text the timer labels currently display, as reported by
        /// GetVisualText, rather than any value this class keeps itself.
        /// </summary>
        public string TxtTimerMinText => _txtTimer_min.GetVisualText();
        public string TxtTimerHoursText => _txtTimer_hours.GetVisualText();
        public string TxtTimerHoursMinText => _txtTimer_hoursMin.GetVisualText();

        public void BtnBuy_NoSoundHover()
        {
            _btnBuy.PostStateMachineEvent("noSoundHover");
        }

        public void BtnBuy_YesSoundHover()
        {
            _btnBuy.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnBuy_Up()
        {
            _btnBuy.PostStateMachineEvent("up");
        }

        public void SlotoBucks_Default()
        {
            _slotoBucks.PostStateMachineEvent("default");
        }

        public void SlotoBucks_Show()
        {
            _slotoBucks.PostStateMachineEvent("show");
        }

        public void BtnMuteOff_NoSoundHover()
        {
            _btnMuteOff.PostStateMachineEvent("noSoundHover");
        }

        public void BtnMuteOff_YesSoundHover()
        {
            _btnMuteOff.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnMuteOff_Up()
        {
            _btnMuteOff.PostStateMachineEvent("up");
        }

        public void BtnMuteOff_Hide()
        {
            _btnMuteOff.PostStateMachineEvent("hide");
        }

        public void BtnMuteOn_NoSoundHover()
        {
            _btnMuteOn.PostStateMachineEvent("noSoundHover");
        }

        public void BtnMuteOn_YesSoundHover()
        {
            _btnMuteOn.PostStateMachineEvent("yesSoundHover");
        }
        
        public void BtnMuteOn_Up()
        {
            _btnMuteOn.PostStateMachineEvent("up");
        }

        public void BtnMuteOn_Hide()
        {
            _btnMuteOn.PostStateMachineEvent("hide");
        }

        #endregion

        #region Fields

        private readonly Action[] _coinsPackages;
        private readonly Action[] _gemsPackages;

        /// <summary>
        /// The public node fields are assigned in InitializeComponents and stay null until it runs;
        /// the constructor body and every state machine wrapper dereference them without checks.
        /// </summary>
        public ControlNode _slotoStoreOptionLarge;
        public ControlNode _tile;
        public ContainerNode _backDynamicLarge;
        public ControlNode _benefitBox;
        public ControlNode _iconContainer;
        public ControlNode _txtContainer;
        public ControlNode _timer;
        public ButtonNode _btnBuy;
        public SpriteNode _backDefaultLarge;
        public ContainerNode _videoHolder;
        public ButtonNode _btnMuteOff;
        public ButtonNode _btnMuteOn;
        public RasterizerNode _keyBenefitsContainer;
        public ButtonNode _btnInfo;
        public RasterizerNode _extraBenefitsContainer;
        public ControlNode _icons;
        public BitmapTextNode _txtWas;
        public BitmapTextNode _txtAmount;
        public ContainerNode _texts;
        public BitmapTextNode _txtTimer;
        public BitmapTextNode _txtAvailable;
        public SpriteNode _dynamicBack;
        public ControlNode _slotoBucks;
        public BitmapTextNode _txtBuy;
        public ContainerNode _dynamicIcon;
        public ContainerNode _dynamicRegularIcon;
        public BitmapTextNode _txtTimer_min;
        public BitmapTextNode _txtTimer_hours;
        public BitmapTextNode _txtTimer_hoursMin;

        #endregion

        #region Constructors

        /// <summary>
        /// The body subscribes to three button fields without null checks, so InitializeComponents
        /// must already have filled them; Dispose removes the same three handlers.
        /// </summary>
        public SlotoStoreLargeTile(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _btnBuy.Clicked += OnBtnBuyRegularClicked;
            _btnMuteOn.TouchEvent += BtnMuteOnOnTouchEvent;
            _btnMuteOff.TouchEvent += BtnMuteOffOnTouchEvent;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the first entry of TileContentModels is forwarded, and any further entries are
        /// ignored; the call assumes at least one entry exists.
        /// </summary>
        public void SetData(SlotoStoreTileViewModel tileViewModel)
        {
            OnTileContentReceived(tileViewModel.TileContentModels[0]);
        }

        /// <summary>
        /// Enters the advertisement-image state and returns the whole option root node, unlike the
        /// video variant, which returns a dedicated holder.
        /// </summary>
        public ContainerNode GetAdvertisementImageTile()
        {
            Tile_ShowAdvertisementImage();
            return _slotoStoreOptionLarge;
        }

        /// <summary>
        /// Besides entering the video state, hides both mute buttons; a later SetMutedSoundIcon
        /// call puts one of them back into its up state. The returned node is the video holder
        /// inside the tile.
        /// </summary>
        public ContainerNode GetAdvertisementVideoTile()
        {
            Tile_ShowAdvertisementVideo();
            BtnMuteOn_Hide();
            BtnMuteOff_Hide();
            return _videoHolder;
        }

        public void SetBuyButtonColor(Color color)
        {
        }

        /// <summary>
        /// Writes straight to the text renderer instead of going through a state machine event, and
        /// shows the string exactly as given with no formatting.
        /// </summary>
        public void SetAmount(string amountText)
        {
            _txtAmount.TextRenderer.Text = amountText;
        }

        public void SetMainBenefitIcon(SlotoStoreTileType tileType, int packageSizeIndex)
        {
        }

        /// <summary>
        /// Sets the buy button label directly, so the caller supplies the price already formatted
        /// for display.
        /// </summary>
        public void SetPrice(string price)
        {
            _txtBuy.TextRenderer.Text = price;
        }

        /// <summary>
        /// Shows one mute button and hides the other. For muted = true, btnMuteOff goes to up and
        /// btnMuteOn is hidden, and Disabled ends as true for btnMuteOn and false for btnMuteOff.
        /// muted = false gives the reverse, so the Disabled flags always mirror which button is
        /// hidden.
        /// </summary>
        public void SetMutedSoundIcon(bool muted)
        {
            if (muted)
            {
                BtnMuteOff_Up();
                BtnMuteOn_Hide();
            }
            else
            {
                BtnMuteOff_Hide();
                BtnMuteOn_Up();
            }
            _btnMuteOn.Disabled = muted;
            _btnMuteOff.Disabled = !muted;
        }

        #endregion

        /// <summary>
        /// Reacts only to an UpEvent, the release, on btnMuteOn, and raises MuteClicked before
        /// capturing the event on the widget; other touch event types are ignored here.
        /// </summary>
        private void BtnMuteOnOnTouchEvent(WidgetNode widget, Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            if (touchEvent is Monosyne.Events.UpEvent)
            {
                MuteClicked();
                touchEvent.Capture(widget);
            }
        }

        /// <summary>
        /// Mirror of the mute-on handler: an UpEvent on btnMuteOff raises UnMuteClicked.
        /// </summary>
        private void BtnMuteOffOnTouchEvent(WidgetNode widget, Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            if (touchEvent is Monosyne.Events.UpEvent)
            {
                UnMuteClicked();
                touchEvent.Capture(widget);
            }
        }

        /// <summary>
        /// Adapts the button's parameterless Clicked event to BuyClicked, and as a named method it
        /// can be unsubscribed in Dispose.
        /// </summary>
        private void OnBtnBuyRegularClicked()
        {
            BuyClicked();
        }

        /// <summary>
        /// Touch handlers are detached on both dispose paths, while the Clicked handler is removed
        /// and Disposing is raised only when disposing is true. Disposing runs before base.Dispose,
        /// while this object still holds its node references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _btnMuteOn.TouchEvent -= BtnMuteOnOnTouchEvent;
            _btnMuteOff.TouchEvent -= BtnMuteOffOnTouchEvent;

            if (disposing)
            {
                _btnBuy.Clicked -= OnBtnBuyRegularClicked;
                Disposing();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each lookup searches inside a node found by an earlier line: the scene object, then the
        /// option root, then the tile and its children. Parents must therefore be resolved first,
        /// and reordering would dereference a field that is still null. base.InitializeComponents
        /// is called only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _slotoStoreOptionLarge = _sceneObject.FindById<ControlNode>("slotoStoreOptionLarge");
            _tile = _slotoStoreOptionLarge.FindById<ControlNode>("tile");
            _backDynamicLarge = _tile.FindById<ContainerNode>("backDynamicLarge");
            _benefitBox = _tile.FindById<ControlNode>("benefitBox");
            _iconContainer = _tile.FindById<ControlNode>("iconContainer");
            _txtContainer = _tile.FindById<ControlNode>("txtContainer");
            _timer = _tile.FindById<ControlNode>("timer");
            _btnBuy = _tile.FindById<ButtonNode>("btnBuy");
            _backDefaultLarge = _tile.FindById<SpriteNode>("backDefaultLarge");
            _videoHolder = _tile.FindById<ContainerNode>("videoHolder");
            _btnMuteOff = _tile.FindById<ButtonNode>("btnMuteOff");
            _btnMuteOn = _tile.FindById<ButtonNode>("btnMuteOn");
            // These three nodes belong to the benefit box, not directly to the tile, so they are
            // searched for under _benefitBox.
            _keyBenefitsContainer = _benefitBox.FindById<RasterizerNode>("keyBenefitsContainer");
            _btnInfo = _benefitBox.FindById<ButtonNode>("btnInfo");
            _extraBenefitsContainer = _benefitBox.FindById<RasterizerNode>("extraBenefitsContainer");
            _icons = _iconContainer.FindById<ControlNode>("icons");
            _txtWas = _txtContainer.FindById<BitmapTextNode>("txtWas");
            _txtAmount = _txtContainer.FindById<BitmapTextNode>("txtAmount");
            _texts = _timer.FindById<ContainerNode>("texts");
            _txtTimer = _timer.FindById<BitmapTextNode>("txtTimer");
            _txtAvailable = _timer.FindById<BitmapTextNode>("txtAvailable");
            // The background sprite, the SlotoBucks node and the price label SetPrice writes to
            // are children of the buy button.
            _dynamicBack = _btnBuy.FindById<SpriteNode>("dynamicBack");
            _slotoBucks = _btnBuy.FindById<ControlNode>("slotoBucks");
            _txtBuy = _btnBuy.FindById<BitmapTextNode>("txtBuy");
            _dynamicIcon = _icons.FindById<ContainerNode>("dynamicIcon");
            _dynamicRegularIcon = _icons.FindById<ContainerNode>("dynamicRegularIcon");
            // The labels read by the TxtTimer properties live in the texts container under the
            // timer node.
            _txtTimer_min = _texts.FindById<BitmapTextNode>("txtTimer_min");
            _txtTimer_hours = _texts.FindById<BitmapTextNode>("txtTimer_hours");
            _txtTimer_hoursMin = _texts.FindById<BitmapTextNode>("txtTimer_hoursMin");
            base.InitializeComponents();
        }
    }
}
