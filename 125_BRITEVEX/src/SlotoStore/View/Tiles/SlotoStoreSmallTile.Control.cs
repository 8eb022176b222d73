/*
 * Binds this tile to its scene and wraps its state machines. InitializeComponents finds each named
 * node under the node found before it. Starting at the scene root, it builds a tree of fields:
 * option, then tile, then the tile's children, then their children. Each small wrapper method
 * posts one fixed event name to one node's state machine. The text properties at the end read the
 * current visible text of labels in the timer and buy button.
 */
using System;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoStore.View.Tiles
{
    public partial class SlotoStoreSmallTile
    {
        #region control

        /// <summary>
        /// Root of the tile's node tree. Every later lookup in InitializeComponents descends from
        /// this node, so all other fields depend on it being found first.
        /// </summary>
        public ControlNode _slotoStoreOptionSmall;
        public ControlNode _tile;
        public ContainerNode _backDynamicSmall;
        public ControlNode _iconContainer;
        public ControlNode _txtContainer;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnBuy;
        public ContainerNode _timer;
        public SpriteNode _backDefaultSmall;
        public ContainerNode _videoHolder;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnMuteOff;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnMuteOn;
        public ControlNode _icons;
        public BitmapTextNode _txtAmount;
        public ControlNode _btnBuyBackground;
        public ControlNode _slotoBucks;
        public BitmapTextNode _txtBuy;
        public BitmapTextNode _txtTimer;
        /// <summary>
        /// Holds the "texts" container found under the buy button. It is kept apart from
        /// _timertexts, which has the same id but is found under the timer.
        /// </summary>
        public ContainerNode _btnBuytexts;
        public ContainerNode _timertexts;
        public ContainerNode _dynamicIcon;
        public ContainerNode _dynamicRegularIcon;
        public SpriteNode _dynamicBack;
        public BitmapTextNode _txtBtnFree;
        public BitmapTextNode _txtHoursMin;
        public BitmapTextNode _txtHours;
        public BitmapTextNode _txtMin;

        /// <summary>
        /// Each wrapper below only posts a fixed event string to one node's state machine. The
        /// string must match an event defined in the scene for that node, because the code adds no
        /// other logic.
        /// </summary>
        public void SlotoStoreOptionSmall_Static()
        {
            _slotoStoreOptionSmall.PostStateMachineEvent("static");
        }

        public void SlotoStoreOptionSmall_Jump()
        {
            _slotoStoreOptionSmall.PostStateMachineEvent("jump");
        }

        /// <summary>
        /// These events switch the whole tile between its display modes: a purchase option, a store
        /// bonus and its collected state, or an advertisement image or video.
        /// </summary>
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

        /// <summary>
        /// These events select which icon set the icons node shows: coins, gems, dynamic or dynamic
        /// regular.
        /// </summary>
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

        public void TxtContainer_PromoAnim()
        {
            _txtContainer.PostStateMachineEvent("promoAnim");
        }

        /// <summary>
        /// The buy button and both mute buttons share the same hover and "up" event names. Each
        /// wrapper targets only the node it names.
        /// </summary>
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

        public void BtnBuyBackground_Default()
        {
            _btnBuyBackground.PostStateMachineEvent("default");
        }

        public void BtnBuyBackground_Dynamic()
        {
            _btnBuyBackground.PostStateMachineEvent("dynamic");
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

        /// <summary>
        /// "hide" is posted to the mute buttons when a video tile is first shown and when the sound
        /// state changes.
        /// </summary>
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
        
        /// <summary>
        /// The order of these lookups matters. Each call searches inside a node assigned on an
        /// earlier line, such as _icons inside _iconContainer or _dynamicBack inside
        /// _btnBuyBackground. Moving a line above the line that finds its parent would search from
        /// an unassigned field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _slotoStoreOptionSmall = _sceneObject.FindById<ControlNode>("slotoStoreOptionSmall");
			_tile = _slotoStoreOptionSmall.FindById<ControlNode>("tile");
			_backDynamicSmall = _tile.FindById<ContainerNode>("backDynamicSmall");
			_iconContainer = _tile.FindById<ControlNode>("iconContainer");
			_txtContainer = _tile.FindById<ControlNode>("txtContainer");
			_btnBuy = _tile.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnBuy");
			_timer = _tile.FindById<ContainerNode>("timer");
			_backDefaultSmall = _tile.FindById<SpriteNode>("backDefaultSmall");
			_videoHolder = _tile.FindById<ContainerNode>("videoHolder");
			_btnMuteOff = _tile.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnMuteOff");
			_btnMuteOn = _tile.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnMuteOn");
			_icons = _iconContainer.FindById<ControlNode>("icons");
			_txtAmount = _txtContainer.FindById<BitmapTextNode>("txtAmount");
			_btnBuyBackground = _btnBuy.FindById<ControlNode>("btnBuyBackground");
			_slotoBucks = _btnBuy.FindById<ControlNode>("slotoBucks");
			_txtBuy = _btnBuy.FindById<BitmapTextNode>("txtBuy");
			_txtTimer = _timer.FindById<BitmapTextNode>("txtTimer");
			// "texts" is looked up twice, under _btnBuy and under _timer. Scoping the search to
			// each parent gives two different containers for the same id.
			_btnBuytexts = _btnBuy.FindById<ContainerNode>("texts");
			_timertexts = _timer.FindById<ContainerNode>("texts");
			_dynamicIcon = _icons.FindById<ContainerNode>("dynamicIcon");
			_dynamicRegularIcon = _icons.FindById<ContainerNode>("dynamicRegularIcon");
			_dynamicBack = _btnBuyBackground.FindById<SpriteNode>("dynamicBack");
			_txtBtnFree = _btnBuytexts.FindById<BitmapTextNode>("txtBtnFree");
			_txtHoursMin = _timertexts.FindById<BitmapTextNode>("txtHoursMin");
			_txtHours = _timertexts.FindById<BitmapTextNode>("txtHours");
			_txtMin = _timertexts.FindById<BitmapTextNode>("txtMin");

            // The base initialization runs only after every field is assigned, so all nodes are
            // available by the time it runs.
            base.InitializeComponents();
        }
        
        /// <summary>
        /// These return the text each label is currently showing, not a value stored in code.
        /// ShowStoreBonus copies TxtBtnFreeText onto the buy label, and the timer label texts are
        /// exposed through the TimerText properties.
        /// </summary>
        public String TxtBtnFreeText { get { return _txtBtnFree.GetVisualText(); } }
        public String TxtHoursMinText { get { return _txtHoursMin.GetVisualText(); } }
        public String TxtHoursText { get { return _txtHours.GetVisualText(); } }
        public String TxtMinText { get { return _txtMin.GetVisualText(); } }
        #endregion
    }
}
