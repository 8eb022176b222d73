/*
 * Renders one big card from a CardViewData. SetData feeds availability, animation, name, two image
 * URLs, star count, shiny flag and frame color into scene nodes. Each discrete choice goes through
 * a dictionary that maps a value to a method, and that method posts a named event to the
 * card-state or star state machine. The name, frame color and URLs are written straight into their
 * nodes. The two WebImageNodes are created in the constructor and attached inside the icon
 * containers, and all nodes are resolved by id in a fixed chain that starts at CardContainer.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Segmentation.API.EnumSegments;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using Autofac;
using BRITEVEX.SlotoCardsV2.Common.Const;
using SF.Common.Network;
using Monosyne.Renderers;
using BRITEVEX.DynamicFont.API;
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Big
{
    [MultiSceneResource(
        v2: new[] { "SlotoCardsVer2/CardBigRegular/sceneSCBigCardRegular.object",
            "SlotoCardsVer2/CardBigAce/sceneSCBigCardAce.object",
            "SlotoCardsVer2/CardBigGold/sceneSCBigCardGold.object"  })]
    [SceneResource("SlotoCardsVer2/CardBigRegular/sceneSCBigCardRegular.object")]
    public class BigCardView : UIControlV3, ICardView
    {
        // Only Open and Closed are keys, so any other availability value makes the indexer throw
        // KeyNotFoundException.
        private readonly Dictionary<CardAvailability, Action> _cardAvailabilityMap;
        private readonly Dictionary<CardAnimationType, Action> _cardAnimationMap;
        // Keys run from 1 to 5 only, so a star count of 0 or 6 throws KeyNotFoundException in
        // SetStarsCount. _starsDisStatesMap has the same keys.
        private readonly Dictionary<int, Action> _starsStatesMap;
        private readonly Dictionary<int, Action> _starsDisStatesMap;
        // Shows the card picture loaded from a URL and is attached under IconContainer.
        // _maskImageNode works the same way under IconContainerShiny.
        private readonly WebImageNode _imageNode;
        private readonly WebImageNode _maskImageNode;

        public ControlNode _cardContainer = null;
        public ControlNode _cardState = null;
        public ContainerNode _iconContainer = null;
        public ContainerNode _iconContainerShiny = null;
        public SpriteNode _colorFrame = null;
        public MultilineBitmapTextNode _txt_NameCardDis = null;
        public BitmapTextNode _txt_NameCard = null;
        public ControlNode _starsDis = null;
        public ControlNode _stars = null;
        public ContainerNode _indicationCardHolder = null;

        public BigCardView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader imageLoader, BRITEVEX.DynamicFont.API.IDynamicFontBuilder fontBuilder) : base(rootNode, contentManager)
        {
            // The null-conditional AddChild skips attaching when the container field is null,
            // which leaves the image node created but outside the scene.
            _imageNode = new WebImageNode(Game, imageLoader);
            _iconContainer?.AddChild(_imageNode);

            _maskImageNode = new WebImageNode(Game, imageLoader);
            _iconContainerShiny?.AddChild(_maskImageNode);
           
            // Both name text nodes get the bold dynamic font in one call, so either node can
            // display the name set later by SetCardName.
            fontBuilder.BuildMany(new AbstractTextRendererNode[] { _txt_NameCard, _txt_NameCardDis }, DynamicFontType.DFT_BOLD);
            _cardAvailabilityMap = new Dictionary<CardAvailability, Action>
            {
                {CardAvailability.Open, CardState_ShowCardEnabled},
                {CardAvailability.Closed, CardState_ShowCardDisabled}
            };

            // None maps to an empty action, so the lookup still succeeds and no event is posted; a
            // value that is not a key would throw instead.
            _cardAnimationMap = new Dictionary<CardAnimationType, Action>
            {
                {CardAnimationType.None, () => { /*do nothing*/ }},
                {CardAnimationType.Full, CardState_ShowCardAnimationFull},
                {CardAnimationType.Brief, CardState_ShowCardAnimationShort}
            };

            _starsStatesMap = new Dictionary<int, Action>
            {
                {1, Stars_ShowStarsOne},
                {2, Stars_ShowStarsTwo},
                {3, Stars_ShowStarsThree},
                {4, Stars_ShowStarsFour},
                {5, Stars_ShowStarsFive}
            };

            _starsDisStatesMap = new Dictionary<int, Action>
            {
                {1, StarsDis_ShowStarsOne},
                {2, StarsDis_ShowStarsTwo},
                {3, StarsDis_ShowStarsThree},
                {4, StarsDis_ShowStarsFour},
                {5, StarsDis_ShowStarsFive}
            };
        }

        public AbstractNode Node => this;

        // Availability, animation and shiny all post to the same _cardState machine, in that
        // order. A shiny card therefore receives showCardShiny after its availability and
        // animation events.
        public void SetData(CardViewData viewData)
        {
            SetCardAvailability(viewData.Availability);
            SetCardAnimationType(viewData.AnimationType);
            SetCardName(viewData.Name);
            SetImage(viewData.ImageUrl);
            SetMaskImage(viewData.MaskImageUrl);
            SetStarsCount(viewData.StarsCount);
            SetShiny(viewData.IsShiny);
            SetFrameColor(viewData.FrameColor);

            // Google cards hide the color frame and both name texts, and every other card type
            // shows them.
            SetFrameAreaVisible(viewData.CardType != SlotoCardType.Google);
        }

        // Only Hidden is toggled, and the data and posted states are kept. Reactivating the view
        // shows the card as it was last set.
        public void SetActive(bool active)
        {
            Hidden = !active;
        }

        private void SetCardAvailability(CardAvailability availability)
        {
            _cardAvailabilityMap[availability].Invoke();
        }

        private void SetCardAnimationType(CardAnimationType animationType)
        {
            _cardAnimationMap[animationType].Invoke();
        }

        private void SetCardName(string name)
        {
            // The single-line node and the multiline node both receive the same text, so whichever
            // one the current state displays holds the current name.
            _txt_NameCard.TextLineRenderer.Text = name;
            _txt_NameCardDis.TextBlockRenderer.Text = name;
        }

        private void SetImage(string imageUrl)
        {
            // Only the Url is assigned here, and fetching the image is left to the WebImageNode
            // and its WebImageLoader.
            _imageNode.Url = imageUrl;
        }

        private void SetFrameColor(Color frameColor)
        {
            _colorFrame.TransformModel.Color = frameColor;
        }

        // The regular and the disabled star rows get the same count. For example, 3 posts
        // showStarsThree to _stars and then to _starsDis.
        private void SetStarsCount(int starsCount)
        {
            _starsStatesMap[starsCount].Invoke();
            _starsDisStatesMap[starsCount].Invoke();
        }

        private void SetFrameAreaVisible(bool visible)
        {
            _colorFrame.Hidden = !visible;
            _txt_NameCard.Hidden = !visible;
            _txt_NameCardDis.Hidden = !visible;
        }

        // A false flag posts nothing, so the card state keeps whatever the availability and
        // animation events set.
        private void SetShiny(bool isShiny)
        {
            if (!isShiny)
            {
                return;
            }

            CardState_ShowCardShiny();
        }

        private void SetMaskImage(string imageUrl)
        {
            _maskImageNode.Url = imageUrl;
        }

        // When disposing, the view detaches from its parent node before base cleanup runs.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        // No method in this class posts the container's up, down or hover events, so they take
        // effect only when called directly.
        public void CardContainer_Up()
        {
            _cardContainer.PostStateMachineEvent("up");
        }

        public void CardContainer_Down()
        {
            _cardContainer.PostStateMachineEvent("down");
        }

        public void CardContainer_Hover()
        {
            _cardContainer.PostStateMachineEvent("hover");
        }

        public void CardState_ShowCardEnabled()
        {
            _cardState.PostStateMachineEvent("showCardEnabled");
        }

        public void CardState_ShowCardDisabled()
        {
            _cardState.PostStateMachineEvent("showCardDisabled");
        }

        public void CardState_ShowCardAnimationFull()
        {
            _cardState.PostStateMachineEvent("showCardAnimationFull");
        }

        public void CardState_ShowCardAnimationShort()
        {
            _cardState.PostStateMachineEvent("showCardAnimationShort");
        }

        public void CardState_ShowCardShiny()
        {
            _cardState.PostStateMachineEvent("showCardShiny");
        }

        public void StarsDis_ShowStarsOne()
        {
            _starsDis.PostStateMachineEvent("showStarsOne");
        }

        public void StarsDis_ShowStarsTwo()
        {
            _starsDis.PostStateMachineEvent("showStarsTwo");
        }

        public void StarsDis_ShowStarsThree()
        {
            _starsDis.PostStateMachineEvent("showStarsThree");
        }

        public void StarsDis_ShowStarsFour()
        {
            _starsDis.PostStateMachineEvent("showStarsFour");
        }

        public void StarsDis_ShowStarsFive()
        {
            _starsDis.PostStateMachineEvent("showStarsFive");
        }

        public void Stars_ShowStarsOne()
        {
            _stars.PostStateMachineEvent("showStarsOne");
        }

        public void Stars_ShowStarsTwo()
        {
            _stars.PostStateMachineEvent("showStarsTwo");
        }

        public void Stars_ShowStarsThree()
        {
            _stars.PostStateMachineEvent("showStarsThree");
        }

        public void Stars_ShowStarsFour()
        {
            _stars.PostStateMachineEvent("showStarsFour");
        }

        public void Stars_ShowStarsFive()
        {
            _stars.PostStateMachineEvent("showStarsFive");
        }

        // Every node below CardContainer is searched under _cardState, and _cardState is searched
        // under _cardContainer, so the scene must keep that nesting. base.InitializeComponents
        // runs after all fields are set.
        protected override void InitializeComponents()
        {
            _cardContainer = _sceneObject.FindById<ControlNode>("CardContainer");
            _cardState = _cardContainer.FindById<ControlNode>("CardState");
            _iconContainer = _cardState.FindById<ContainerNode>("IconContainer");
            _iconContainerShiny = _cardState.FindById<ContainerNode>("IconContainerShiny");
            _colorFrame = _cardState.FindById<SpriteNode>("ColorFrame");
            _txt_NameCardDis = _cardState.FindById<MultilineBitmapTextNode>("txt_NameCardDis");
            _txt_NameCard = _cardState.FindById<BitmapTextNode>("txt_NameCard");
            _starsDis = _cardState.FindById<ControlNode>("StarsDis");
            _stars = _cardState.FindById<ControlNode>("Stars");
            _indicationCardHolder = _cardState.FindById<ContainerNode>("indicationCardHolder");
            base.InitializeComponents();
        }
    }
}
