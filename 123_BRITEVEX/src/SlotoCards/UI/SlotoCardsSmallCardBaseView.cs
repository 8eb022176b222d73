/*
 * Small card view that renders a card model into its scene nodes and relays clicks and image
 * loads. SetData stores the model, then sets the name, frame color, background variant, star row,
 * web icon and gold badge in turn, and each step reads only the stored model. InitializeComponents
 * finds the scene nodes by id, and the constructor builds on them: it lists the five star groups,
 * adds a cached web image node to the icon container and subscribes to the icon button. Clicks go
 * to the base class with the current model, which is CardModel.Empty until SetData is first
 * called.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Shared.Collectibles;

namespace BRITEVEX.SlotoCards.UI
{
    [SceneResource("SlotoCards/SmallCard/sceneSmallCardBase.object", ScreenConstructor.Instancing, SceneVersion.UIv4)]
    public class SlotoCardsSmallCardBaseView : SmallCardBaseView
    {
        /// <summary>
        /// Star groups ordered from one to five, so index i stands for rareness i + 1.
        /// </summary>
        private readonly AbstractNode[] _starsActive;
        private readonly WebImageCachedNode _activeIconWebImageNode;

        public ControlNode _cardContainer;
        public ColorCorrectionNode _cardState;
        public ControlNode _blueRays;
        public ControlNode _background;
        public ContainerNode _iconContainer;
        public ContainerNode _fiveStars;
        public ContainerNode _fourStars;
        public ContainerNode _threeStars;
        public ContainerNode _twoStars;
        public ContainerNode _oneStar;
        public ButtonNode _cardIconBtn;
        public ContainerNode _colorFrame;
        public BitmapTextNode _nameCard;
        public ControlNode _goldBonus;
        private readonly SlotoCardsUrlResolver _slotoCardsUrlResolver;

        /// <summary>
        /// Forwards the loaded flag that the web image node reports for each icon load.
        /// </summary>
        public event System.Action<bool> ImageLoaded = isLoaded => { };

        private SlotoCards.API.Model.CardModel _cardModel = SlotoCards.API.Model.CardModel.Empty;

        public SlotoCardsSmallCardBaseView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, SlotoCardsUrlResolver slotoCardsUrlResolver) : base(rootNode, contentManager)
        {
            _slotoCardsUrlResolver = slotoCardsUrlResolver;
            // Reads fields assigned in InitializeComponents, so those lookups must have run before
            // this body.
            _starsActive = new AbstractNode[]
            {
                _oneStar,
                _twoStars,
                _threeStars,
                _fourStars,
                _fiveStars
            };

            // The node takes its Game from the icon container and is then added as that
            // container's child.
            _activeIconWebImageNode = new WebImageCachedNode(_iconContainer.Game, webImageLoader, true);
            _activeIconWebImageNode.Loaded += ((isLoaded) => { ImageLoaded(isLoaded); });
            _iconContainer.AddChild(_activeIconWebImageNode);

            _cardIconBtn.Clicked += OnCardClicked;
        }

        public override void SetData(SlotoCards.API.Model.CardModel cardModel)
        {
            // Stored first because every update step below reads _cardModel rather than the
            // argument.
            _cardModel = cardModel;

            SetNameCard();
            SetFrameColor();
            UpdateBackground();
            UpdateStarState();
            UpdateIcon();
            UpdateGoldBonusBadge();
        }

        private void OnCardClicked()
        {
            // Passes the stored model so that the base class raises CardClicked with it.
            OnCardClicked(_cardModel);
        }

        private void SetNameCard()
        {
            _nameCard.TextLineRenderer.Text = _cardModel.Name;
        }

        private void SetFrameColor()
        {
            _colorFrame.TransformModel.Color = _cardModel.FrameColor;
        }

        private void UpdateBackground()
        {
            // Ace takes priority over gold: a card that is both gets the ace background.
            if (_cardModel.IsAceCard)
            {
                Background_ShowAceBackground();
            }
            else if(_cardModel.IsGoldCard)
            {
                Background_ShowUntradableBackground();
            }
            else
            {
                Background_ShowBackground();
            }
        }

        private void UpdateStarState()
        {
            // A Rareness outside 1 to 5 leaves star visibility as it was. For Rareness 3, only
            // index 2, the three-star group, is shown and the other four are hidden.
            if (_cardModel.Rareness >= 1 && _cardModel.Rareness - 1 < _starsActive.Length)
            {
                for (int i = 0; i < _starsActive.Length; i++)
                {
                    _starsActive[i].Visible = _cardModel.Rareness - 1 == i;
                }
            }
        }

        private void UpdateIcon()
        {
            // The model's image URL goes through the resolver before loading; the load runs
            // asynchronously, and completion is reported through ImageLoaded.
            _activeIconWebImageNode.LoadAsync(_slotoCardsUrlResolver.GetSmallAvailableImageUrl(_cardModel.ImageUrl), nameof(SlotoCardsSmallCardBaseView));
        }

        private void UpdateGoldBonusBadge()
        {
            // Decided by CardType, independently of the IsGoldCard flag used for the background.
            if (_cardModel.CardType == SlotoCards.API.Model.SlotoCardType.Golden)
            {
                GoldBonus_Show();
            }
            else
            {
                GoldBonus_Hide();
            }
        }

        /// <summary>
        /// Each of these methods posts one named event to the state machine of a single scene node.
        /// </summary>
        public void CardContainer_Up() => this.PostStateMachineEvent(_cardContainer, "up");

        public void CardContainer_Down() => this.PostStateMachineEvent(_cardContainer, "down");

        public void CardContainer_Shadow() => this.PostStateMachineEvent(_cardContainer, "shadow");

        public void CardContainer_Hover() => this.PostStateMachineEvent(_cardContainer, "hover");

        public void BlueRays_Default() => this.PostStateMachineEvent(_blueRays, "Default");

        public void BlueRays_ShowAce() => this.PostStateMachineEvent(_blueRays, "ShowAce");

        public void Background_ShowBackground() => this.PostStateMachineEvent(_background, "ShowBackground");

        public void Background_ShowUntradableBackground() => this.PostStateMachineEvent(_background, "ShowUntradableBackground");

        public void Background_ShowAceBackground() => this.PostStateMachineEvent(_background, "ShowAceBackground");

        public void CardIconBtn_NoSoundHover() => this.PostStateMachineEvent(_cardIconBtn, "noSoundHover");

        public void CardIconBtn_YesSoundHover() => this.PostStateMachineEvent(_cardIconBtn, "yesSoundHover");

        public void CardIconBtn_Up() => this.PostStateMachineEvent(_cardIconBtn, "up");

        public void GoldBonus_Hide() => this.PostStateMachineEvent(_goldBonus, "hide");

        public void GoldBonus_Show() => this.PostStateMachineEvent(_goldBonus, "show");

        protected override void InitializeComponents()
        {
            // The lookups are nested: _cardState is found under _cardContainer and every later
            // node under _cardState, so this order must be kept.
            _cardContainer = ((AbstractNode)_sceneObject).FindById<ControlNode>("CardContainer");
            _cardState = ((AbstractNode)_cardContainer).FindById<ColorCorrectionNode>("CardState");
            _blueRays = ((AbstractNode)_cardState).FindById<ControlNode>("BlueRays");
            _background = ((AbstractNode)_cardState).FindById<ControlNode>("background");
            _iconContainer = ((AbstractNode)_cardState).FindById<ContainerNode>("IconContainer");
            _fiveStars = ((AbstractNode)_cardState).FindById<ContainerNode>("FiveStars");
            _fourStars = ((AbstractNode)_cardState).FindById<ContainerNode>("FourStars");
            _threeStars = ((AbstractNode)_cardState).FindById<ContainerNode>("ThreeStars");
            _twoStars = ((AbstractNode)_cardState).FindById<ContainerNode>("TwoStars");
            _oneStar = ((AbstractNode)_cardState).FindById<ContainerNode>("OneStar");
            _cardIconBtn = ((AbstractNode)_cardState).FindById<ButtonNode>("CardIconBtn");
            _colorFrame = ((AbstractNode)_cardState).FindById<ContainerNode>("ColorFrame");
            _nameCard = ((AbstractNode)_cardState).FindById<BitmapTextNode>("NameCard");
            _goldBonus = ((AbstractNode)_cardState).FindById<ControlNode>("GoldBonus");
            base.InitializeComponents();
        }
    }
}
