/*
 * Renders a small card with its name, a main and a mask web image, a star rating, a frame color,
 * and its availability, animation and shiny states. The constructor places two web image nodes
 * into the icon containers, builds a bold dynamic font for both name texts, and fills four tables
 * that map availability, animation type and star count to state-machine events. SetData sends
 * CardViewData through setters that either assign node properties or call entries from those
 * tables. InitializeComponents finds nodes by id under CardContainer and then CardState.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Small
{
    [MultiSceneResource(SceneVersion.V1, "SlotoCardsVer2/CardSmallRegular/sceneSCSmallCardRegular.object",
        "SlotoCardsVer2/CardSmallAce/sceneSCSmallCardAce.object",
        "SlotoCardsVer2/CardSmallGold/sceneSCSmallCardGold.object",
        "SlotoCardsVer2/CardSmallRegularOld/sceneSCSmallCardRegularOld.object",
        "SlotoCardsVer2/CardSmallAceOld/sceneSCSmallCardAceOld.object",
        "SlotoCardsVer2/CardSmallGoldOld/sceneSCSmallCardGoldOld.object")]
    [SceneResource("SlotoCardsVer2/CardSmallRegular/sceneSCSmallCardRegular.object", ScreenConstructor.Viper,
        SceneVersion.V1)]
    public class CardView : UIControlV3, ICardView
    {
        /// <summary>
        /// These tables turn a value into the event helper that shows it, and a value with no entry
        /// throws KeyNotFoundException when looked up.
        /// </summary>
        private readonly Dictionary<CardAvailability, Action> _cardAvailabilityMap;
        private readonly Dictionary<CardAnimationType, Action> _cardAnimationMap;
        /// <summary>
        /// Both star tables accept only keys 1 to 5, so a count of 0 or 6 throws.
        /// </summary>
        private readonly Dictionary<int, Action> _starsStatesMap;
        private readonly Dictionary<int, Action> _starsDisStatesMap;

        /// <summary>
        /// Both image nodes are created once and kept, so each SetData call only changes their Url.
        /// </summary>
        private readonly WebImageNode _imageNode;
        private readonly WebImageNode _maskImageNode;

        public ControlNode _cardContainer;
        public ControlNode _cardState;
        public ContainerNode _iconContainer;
        public ContainerNode _iconContainerShiny;
        public SpriteNode _colorFrame;
        public MultilineBitmapTextNode _txt_NameCardDis;
        public BitmapTextNode _txt_NameCard;
        public ControlNode _starsDis;
        public ControlNode _stars;
        public ContainerNode _indicationCardHolder;

        public AbstractNode Node => this;

        public CardView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            WebImageLoader imageLoader,
            IDynamicFontBuilder fontBuilder)
            : base(rootNode, contentManager)
        {
            /* Main image
             */
            _imageNode = new WebImageNode(Game, imageLoader, true);
            // _iconContainer is assigned in InitializeComponents, and the null-conditional skips
            // the add when it is still null.
            _iconContainer?.AddChild(_imageNode);

            /* Mask image
             */
            _maskImageNode = new WebImageNode(Game, imageLoader, true);
            _iconContainerShiny?.AddChild(_maskImageNode);

            // _txt_NameCard is single-line and _txt_NameCardDis is multiline, and both get the
            // bold dynamic font.
            fontBuilder.BuildMany(
                new AbstractTextRendererNode[] { _txt_NameCard, _txt_NameCardDis },
                DynamicFontType.Bold
            );

            _cardAvailabilityMap = new Dictionary<CardAvailability, Action>
            {
                {CardAvailability.Open, CardState_ShowCardEnabled},
                {CardAvailability.Closed, CardState_ShowCardDisabled}
            };

            // None maps to an empty action, so no animation event is posted and the card state
            // keeps whatever was posted before.
            _cardAnimationMap = new Dictionary<CardAnimationType, Action>
            {
                {CardAnimationType.None, () => { }},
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

        /// <summary>
        /// Availability, animation and shiny all post to _cardState in that order. For example,
        /// Open, Brief and shiny true post showCardEnabled, then showCardAnimationShort, then
        /// showCardShiny.
        /// </summary>
        public void SetData(CardViewData viewData)
        {
            SetCardAvailability(viewData.Availability);
            SetCardAnimationType(viewData.AnimationType);
            SetCardName(viewData.Name);
            SetImage(viewData.ImageUrl);
            SetMaskImage(viewData.MaskImageUrl);
            // An unmapped star count throws here, after availability, animation, name and images
            // are already set, so the shiny state, frame color and frame visibility are left
            // unchanged.
            SetStarsCount(viewData.StarsCount);
            SetShiny( viewData.IsShiny);
            SetFrameColor(viewData.FrameColor);
            // ShinyBonus cards hide the frame and both name texts, and every other card type shows
            // them.
            SetFrameAreaVisible(viewData.CardType != SlotoCardType.ShinyBonus);
        }

        /// <summary>
        /// Only Hidden changes here; the data and the images stay as they were.
        /// </summary>
        public void SetActive(bool active)
        {
            Hidden = !active;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.DetachFromParent();
            base.Dispose(disposing);
        }

        private void SetCardAvailability(CardAvailability availability)
        {
            _cardAvailabilityMap[availability]();
        }

        private void SetCardAnimationType(CardAnimationType animationType)
        {
            _cardAnimationMap[animationType]();
        }

        /// <summary>
        /// Both renderers receive the same name so that the enabled and disabled variants match.
        /// </summary>
        private void SetCardName(string name)
        {
            _txt_NameCard.TextLineRenderer.Text = name;
            _txt_NameCardDis.TextBlockRenderer.Text = name;
        }

        private void SetImage(string imageUrl)
        {
            _imageNode.Url = imageUrl;
        }

        private void SetFrameColor(Color frameColor)
        {
            _colorFrame.TransformModel.Color = frameColor;
        }

        /// <summary>
        /// For example, a count of 3 posts showStarsThree to both _stars and _starsDis. Because
        /// both tables share keys 1 to 5, an invalid count throws before either event is posted.
        /// </summary>
        private void SetStarsCount(int starsCount)
        {
            _starsStatesMap[starsCount]();
            _starsDisStatesMap[starsCount]();
        }

        private void SetFrameAreaVisible(bool visible)
        {
            _colorFrame.Hidden = !visible;
            _txt_NameCard.Hidden = !visible;
            _txt_NameCardDis.Hidden = !visible;
        }

        /// <summary>
        /// False posts nothing, so this method never clears a shiny state posted earlier.
        /// </summary>
        private void SetShiny(bool isShiny)
        {
            if (!isShiny) return;
            CardState_ShowCardShiny();
        }

        private void SetMaskImage(string imageUrl)
        {
            _maskImageNode.Url = imageUrl;
        }

        /// <summary>
        /// These container events (up, down, hover) are posted only through the public helpers,
        /// since SetData does not call them.
        /// </summary>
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

        /// <summary>
        /// CardState is searched under CardContainer, and the remaining nodes are searched under
        /// CardState, so this order must be kept.
        /// </summary>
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
