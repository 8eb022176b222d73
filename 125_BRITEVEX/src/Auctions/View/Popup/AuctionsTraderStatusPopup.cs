/*
 * Popup that shows the player's trader status and multiplier, built on a vector scene resource and
 * never auto-closing. SetData turns a numeric status into one event on the _statuses state machine
 * and writes the multiplier into _moreCoinsTxt. OnShow runs the base show and then posts "show" to
 * the root popup node. The other public methods each post one named event to one node's state
 * machine. InitializeComponents resolves every node field by id from the scene tree before calling
 * the base.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;

namespace BRITEVEX.Auctions.View.Popup
{
    /// <summary>
    /// InitializeComponents searches the scene named here, so every id it looks up must exist in
    /// this resource.
    /// </summary>
    [SceneResource("Auction/Popups/PlayerStatus/sceneAuctionPlayerStatus@.object", ScreenConstructor.Fixed, SceneVersion.Vector)]
    public class AuctionsTraderStatusPopup : AuctionsPopupBase, IAuctionsTraderStatusPopup
    {
        /// <summary>
        /// Passing NoAutoClose makes the base OnShow skip its timer, so the popup stays open until
        /// it is closed some other way, such as by its button.
        /// </summary>
        public AuctionsTraderStatusPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager, NoAutoClose)
        {
            HandleCloseButton(_dealiciousBtn, AuctionsPopupResult.Close);
        }
        
        public void SetData(int traderStatus, float traderMultiplierPercent)
        {
            // Values 0 to 3 map to junior, skilled, pro and elite in that order; any other value
            // falls to master, so 4, 99 and -1 all post "master".
            switch (traderStatus)
            {
                case 0:
                    Statuses_Junior();
                    break;
                case 1:
                    Statuses_Skilled();
                    break;
                case 2:
                    Statuses_Pro();
                    break;
                case 3:
                    Statuses_Elite();
                    break;
                default:
                    Statuses_Master();
                    break;
            }

            // float.ToString() with no format uses the current culture and adds no percent sign,
            // so 12.5 may appear as "12.5" or "12,5".
            _moreCoinsTxt.TextRenderer.Text = traderMultiplierPercent.ToString();
        }

        #region override

        public override void OnShow()
        {
            base.OnShow();
            AuctionPlayerStatusPopup_Show();
        }

        #endregion

        #region «Events»

        #region AuctionPlayerStatusPopup
        /// <summary>
        /// Each string posted below must match an event name in that node's state machine in the
        /// scene; a misspelling is not caught at compile time.
        /// </summary>
        public void AuctionPlayerStatusPopup_Default()
        {
            _auctionPlayerStatusPopup.PostStateMachineEvent("default");
        }
        public void AuctionPlayerStatusPopup_Show()
        {
            _auctionPlayerStatusPopup.PostStateMachineEvent("show");
        }
        public void AuctionPlayerStatusPopup_Idle()
        {
            _auctionPlayerStatusPopup.PostStateMachineEvent("idle");
        }
        public void AuctionPlayerStatusPopup_Hide()
        {
            _auctionPlayerStatusPopup.PostStateMachineEvent("hide");
        }
        #endregion

        #region Confetti
        /// <summary>
        /// These confetti events only go out through these public methods; SetData and OnShow do
        /// not post them.
        /// </summary>
        public void Confetti_DefaultConfetti()
        {
            _confetti.PostStateMachineEvent("defaultConfetti");
        }
        public void Confetti_ActionConfetti()
        {
            _confetti.PostStateMachineEvent("actionConfetti");
        }
        #endregion

        #region Statuses
        public void Statuses_None()
        {
            _statuses.PostStateMachineEvent("none");
        }
        public void Statuses_Skilled()
        {
            _statuses.PostStateMachineEvent("skilled");
        }
        public void Statuses_Junior()
        {
            _statuses.PostStateMachineEvent("junior");
        }
        public void Statuses_Master()
        {
            _statuses.PostStateMachineEvent("master");
        }
        public void Statuses_Pro()
        {
            _statuses.PostStateMachineEvent("pro");
        }
        public void Statuses_Elite()
        {
            _statuses.PostStateMachineEvent("elite");
        }
        #endregion

        #region DealiciousBtn
        /// <summary>
        /// These events drive the button's own hover and press states and are separate from the
        /// close handling set up in the constructor.
        /// </summary>
        public void DealiciousBtn_NoSoundHover()
        {
            _dealiciousBtn.PostStateMachineEvent("noSoundHover");
        }
        public void DealiciousBtn_YesSoundHover()
        {
            _dealiciousBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void DealiciousBtn_Up()
        {
            _dealiciousBtn.PostStateMachineEvent("up");
        }
        #endregion
        
        #region AuctionPlayerStatusSound
        public void AuctionPlayerStatusSound_Off()
        {
            _auctionPlayerStatusSound.PostStateMachineEvent("off");
        }
        public void AuctionPlayerStatusSound_Play()
        {
            _auctionPlayerStatusSound.PostStateMachineEvent("play");
        }
        #endregion

        #endregion

        #region components

        // Node: AuctionsTraderStatusPopup
        public ControlNode _auctionPlayerStatusPopup;

        // Node: AuctionsTraderStatusPopup
        public ControlNode _auctionPlayerStatusSound;

        // Node: auctionPlayerStatusPopup
        public ControlNode _confetti;

        // Node: auctionPlayerStatusPopup
        public MultilineBitmapTextNode _moreCoinsTxt;

        // Node: auctionPlayerStatusPopup
        public MultilineBitmapTextNode _biggerAuctionHouseTxt;

        // Node: auctionPlayerStatusPopup
        public MultilineBitmapTextNode _moreBiddersTxt;

        // Node: auctionPlayerStatusPopup
        public ControlNode _statuses;

        // Node: auctionPlayerStatusPopup
        public ContainerNode _itemDescriptionStyle;

        // Node: auctionPlayerStatusPopup
        public ColorCorrectionNode _itemDescriptionColor;

        // Node: auctionPlayerStatusPopup
        public ButtonNode _dealiciousBtn;

        // Node: auctionPlayerStatusPopup
        public BitmapTextNode _titleTxt;

        // Node: statuses
        public SpriteNode _skilledTraderStatus;

        // Node: statuses
        public SpriteNode _juniorTraderStatus;

        // Node: statuses
        public SpriteNode _masterTraderStatus;

        // Node: statuses
        public SpriteNode _proTraderStatus;

        // Node: statuses
        public SpriteNode _eliteTraderStatus;

        // Node: itemDescriptionStyle
        public BitmapTextNode _descriptionTxtStyle;

        // Node: itemDescriptionColor
        public BitmapTextNode _descriptionTxtColor;

        // Node: dealiciousBtn
        public BitmapTextNode _txtBtnDealicious;

        /// <summary>
        /// The first two nodes are searched from the scene root, and every other node is searched
        /// inside a parent field. Because of this, _auctionPlayerStatusPopup, _statuses,
        /// _itemDescriptionStyle, _itemDescriptionColor and _dealiciousBtn must be assigned before
        /// their children are looked up. Moving a child lookup above its parent's assignment would
        /// search through a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Node: AuctionsTraderStatusPopup
            this._auctionPlayerStatusPopup = _sceneObject.FindById<ControlNode>("auctionPlayerStatusPopup");

            // Node: AuctionsTraderStatusPopup
            this._auctionPlayerStatusSound = _sceneObject.FindById<ControlNode>("auctionPlayerStatusSound");

            // Node: auctionPlayerStatusPopup
            this._confetti = _auctionPlayerStatusPopup.FindById<ControlNode>("confetti");

            // Node: auctionPlayerStatusPopup
            this._moreCoinsTxt = _auctionPlayerStatusPopup.FindById<MultilineBitmapTextNode>("moreCoinsTxt");

            // Node: auctionPlayerStatusPopup
            this._biggerAuctionHouseTxt = _auctionPlayerStatusPopup.FindById<MultilineBitmapTextNode>("biggerAuctionHouseTxt");

            // Node: auctionPlayerStatusPopup
            this._moreBiddersTxt = _auctionPlayerStatusPopup.FindById<MultilineBitmapTextNode>("moreBiddersTxt");

            // Node: auctionPlayerStatusPopup
            this._statuses = _auctionPlayerStatusPopup.FindById<ControlNode>("statuses");

            // Node: auctionPlayerStatusPopup
            this._itemDescriptionStyle = _auctionPlayerStatusPopup.FindById<ContainerNode>("itemDescriptionStyle");

            // Node: auctionPlayerStatusPopup
            this._itemDescriptionColor = _auctionPlayerStatusPopup.FindById<ColorCorrectionNode>("itemDescriptionColor");

            // Node: auctionPlayerStatusPopup
            this._dealiciousBtn = _auctionPlayerStatusPopup.FindById<ButtonNode>("dealiciousBtn");

            // Node: auctionPlayerStatusPopup
            this._titleTxt = _auctionPlayerStatusPopup.FindById<BitmapTextNode>("titleTxt");

            // Node: statuses
            this._skilledTraderStatus = _statuses.FindById<SpriteNode>("skilledTraderStatus");

            // Node: statuses
            this._juniorTraderStatus = _statuses.FindById<SpriteNode>("juniorTraderStatus");

            // Node: statuses
            this._masterTraderStatus = _statuses.FindById<SpriteNode>("masterTraderStatus");

            // Node: statuses
            this._proTraderStatus = _statuses.FindById<SpriteNode>("proTraderStatus");

            // Node: statuses
            this._eliteTraderStatus = _statuses.FindById<SpriteNode>("eliteTraderStatus");

            // Node: itemDescriptionStyle
            this._descriptionTxtStyle = _itemDescriptionStyle.FindById<BitmapTextNode>("descriptionTxtStyle");

            // Node: itemDescriptionColor
            this._descriptionTxtColor = _itemDescriptionColor.FindById<BitmapTextNode>("descriptionTxtColor");

            // Node: dealiciousBtn
            this._txtBtnDealicious = _dealiciousBtn.FindById<BitmapTextNode>("txtBtnDealicious");
            // The base call comes last, so every field above is already assigned when it runs.
            base.InitializeComponents();
        } // InitializeComponents

        #endregion
    } // AuctionsTraderStatusPopup
} // BRITEVEX.Auctions.View.Popup
