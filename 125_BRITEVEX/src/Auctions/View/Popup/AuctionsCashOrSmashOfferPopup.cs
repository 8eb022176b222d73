/*
 * Shows a cash-or-smash offer popup and reports the player's choice through the base popup's close
 * handling. OnShow posts the popup's show event asynchronously and attaches the button handlers
 * only after it completes: the auction button ends the popup with AuctionsPopupResult.Close and
 * the deal button with Accept. The other members set the prize text, pick which person the people
 * container displays, or post raw state events to the popup and its buttons. InitializeComponents
 * resolves the nodes top-down, each child searched inside a parent found just before it, so that
 * order has to be kept when nodes are added.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup
{
    [SceneResource("Auction/Popups/CashOrSmash/sceneAuctionPopupsCashOrSmash@.object")]
    public class AuctionsCashOrSmashOfferPopup : AuctionsPopupBase, IAuctionsCashOrSmashOffer, IPresenterView 
    {
        /// <summary>
        /// Every public node field stays null until InitializeComponents has run.
        /// </summary>
        public ControlNode _auctionCashOrSmashPopup;
        public ControlNode _peopleContainer;
        public BitmapTextNode _prizeTxt;
        public ContainerNode _itemDescriptionStyle;
        public ColorCorrectionNode _itemDescriptionColor;
        public ButtonNode _btnAuctionIt;
        public ButtonNode _btnDeal;
        public MultilineBitmapTextNode _descriptionTxtStyle;
        public MultilineBitmapTextNode _descriptionTxtColor;
        public BitmapTextNode _btnAuctionTxt;
        public BitmapTextNode _btnDealTxt;
        
        public AuctionsCashOrSmashOfferPopup(ContainerNode node, IHierarchicContentManager contentManager) 
            : base(node, contentManager)
        {
        }

        public override void OnShow()
        {
            // Until the show transition finishes, the buttons have no handlers and clicks on them
            // produce no result.
            _auctionCashOrSmashPopup.PostStateMachineEventAsync("show")
                .Then(SubscribeButtons); 
        }

        private void SubscribeButtons()
        {
            // The auction button maps to Close and the deal button to Accept, so the result value
            // is the only way the caller can tell the two choices apart.
            HandleCloseButton(_btnAuctionIt, AuctionsPopupResult.Close);
            HandleCloseButton(_btnDeal, AuctionsPopupResult.Accept);
        }

        /// <summary>
        /// The amount is a double and is formatted with ToCommaSeparatedString before it replaces
        /// the prize text.
        /// </summary>
        public void SetCoinsAmount(double coins) => _prizeTxt.TextRenderer.Text = coins.ToCommaSeparatedString();
        
        /// <summary>
        /// Each ShowX posts a single event to the people container; nothing here posts default
        /// first, so switching people relies on the container's state machine handling a direct
        /// transition.
        /// </summary>
        public void ShowBigDaddy() => PeopleContainer_BigDaddy();
        public void ShowIvan() => PeopleContainer_Ivan();
        public void ShowVika() => PeopleContainer_Vika();
        public void ShowZeev() => PeopleContainer_Zeev();
        
        /// <summary>
        /// These helpers post one event each with no ordering checks, unlike OnShow, which chains
        /// button subscription after the show event.
        /// </summary>
        public void AuctionCashOrSmashPopup_Default() => _auctionCashOrSmashPopup.PostStateMachineEvent("default");
        
        public void AuctionCashOrSmashPopup_Show() => _auctionCashOrSmashPopup.PostStateMachineEvent("show");
        
        public void AuctionCashOrSmashPopup_Idle() => _auctionCashOrSmashPopup.PostStateMachineEvent("idle");
        
        public void AuctionCashOrSmashPopup_Hide() => _auctionCashOrSmashPopup.PostStateMachineEvent("hide");

        public void PeopleContainer_Default() => _peopleContainer.PostStateMachineEvent("default");
        
        public void PeopleContainer_BigDaddy() => _peopleContainer.PostStateMachineEvent("bigDaddy");

        public void PeopleContainer_Ivan() => _peopleContainer.PostStateMachineEvent("ivan");

        public void PeopleContainer_Vika() => _peopleContainer.PostStateMachineEvent("vika");

        public void PeopleContainer_Zeev() => _peopleContainer.PostStateMachineEvent("zeev");

        /// <summary>
        /// The hover helpers come in a silent and a sound-playing form; up returns a button from
        /// hover.
        /// </summary>
        public void BtnAuctionIt_NoSoundHover() => _btnAuctionIt.PostStateMachineEvent("noSoundHover");
        
        public void BtnAuctionIt_YesSoundHover() => _btnAuctionIt.PostStateMachineEvent("yesSoundHover");

        public void BtnAuctionIt_Up() => _btnAuctionIt.PostStateMachineEvent("up");

        public void BtnDeal_NoSoundHover() => _btnDeal.PostStateMachineEvent("noSoundHover");

        public void BtnDeal_YesSoundHover() => _btnDeal.PostStateMachineEvent("yesSoundHover");

        public void BtnDeal_Up() => _btnDeal.PostStateMachineEvent("up");

        protected override void InitializeComponents()
        {
            _auctionCashOrSmashPopup = _sceneObject.FindById<ControlNode>("auctionCashOrSmashPopup");  
            // This is searched under the popup node rather than the scene root, so it must be a
            // descendant of auctionCashOrSmashPopup with this exact capitalized id.
            _peopleContainer = _auctionCashOrSmashPopup.FindById<ControlNode>("PeopleContainer");  
            _prizeTxt = _auctionCashOrSmashPopup.FindById<BitmapTextNode>("prizeTxt");  
            
            _itemDescriptionStyle = _auctionCashOrSmashPopup.FindById<ContainerNode>("itemDescriptionStyle");  
            // The description text is looked up inside its style container, which must already
            // have been found on the line above.
            _descriptionTxtStyle = _itemDescriptionStyle.FindById<MultilineBitmapTextNode>("descriptionTxtStyle");  
            
            _itemDescriptionColor = _auctionCashOrSmashPopup.FindById<ColorCorrectionNode>("itemDescriptionColor");  
            // A second copy of the description text lives under the colour-correction node,
            // separate from the styled one.
            _descriptionTxtColor = _itemDescriptionColor.FindById<MultilineBitmapTextNode>("descriptionTxtColor"); 

            // Ids are case-sensitive as written: this one starts with a capital B while the deal
            // button's does not.
            _btnAuctionIt = _auctionCashOrSmashPopup.FindById<ButtonNode>("BtnAuctionIt");  
            _btnAuctionTxt = _btnAuctionIt.FindById<BitmapTextNode>("btnAuctionTxt");  
            
            _btnDeal = _auctionCashOrSmashPopup.FindById<ButtonNode>("btnDeal");  
            _btnDealTxt = _btnDeal.FindById<BitmapTextNode>("btnDealTxt");  
            // Base initialization runs after all lookups, matching the bidder view's ordering.
            base.InitializeComponents();
        }
    }
}
