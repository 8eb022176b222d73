/*
 * Drives the starter-kit progress panel of a scene. One object finds the scene's nodes by id and
 * then serves as five narrow views (progress bar, expanded panel, prize preview, recompletion
 * panel and the indication view itself), which presenters get through properties that return this.
 * Text and image URLs are set directly on nodes, while panel, button and box-holder states change
 * by posting named events to the scene's state machines. Milestone pins and boxes are made on
 * demand through the UI factory, placed along their holders by a fractional position, and tracked
 * in lists until ClearMilestones detaches them; button clicks come out as this class's events.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.StarterKit.View.ViewData;
using BRITEVEX.Viper.Extensions;
using UIControlV3 = SF.Common.UI.UIControlV3;
using SF.Common.UI.Controls.V3;
using Monosyne.Ext;
using Monosyne.Ext.Utils;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    /// <summary>
    /// The attribute ties the class to its scene resource, and every FindById in
    /// InitializeComponents searches that scene, so the ids used here and the ids in the scene file
    /// have to agree.
    /// </summary>
    [SceneResource("SlotoCardsVer2/StarterKit/sceneStarterKitProgress@.object", ScreenConstructor.Classic, SceneVersion.Ver2)]
    public class AlbumStarterKitIndicationView : UIControlV3, IAlbumStarterKitIndicationView, IStarterKitExpandedPanelView, IStarterKitPrizePreviewView, IStarterKitProgressBarView, IStarterKitRecompletionExpandedPanelView
    {
        /// <summary>
        /// Creates the pins, boxes, card strip and card items that are added at run time.
        /// </summary>
        private readonly IUIFactory _uiFactory;

        #region Implementation of IStarterKitExpandedPanelView
	    /// <summary>
	    /// InitializeComponents fills these public node fields by id lookup; they stay null until
	    /// then, and the Init helpers called from the constructor already dereference them.
	    /// </summary>
	    public ControlNode _starterKitProgress;
	    public ButtonNode _btnSeeMore;
	    public ProgressBarNode _progressBar;
	    public BitmapTextNode _statterKitProgressTxt;
	    public ButtonNode _goldBoxBtn;
	    public ContainerNode _coinsBoxHolder;
	    public ContainerNode _headerTxt;
	    public ButtonNode _fakeBtn;
	    public ButtonNode _btnSeeLess;
	    public ControlNode _rewardPanel;
	    public BitmapTextNode _recomp_txt_1;
	    public BitmapTextNode _recomp_txt_0;
	    public BitmapTextNode _recomplitionReward;
	    public ControlNode _boxHolderStates;
	    public ControlNode _effect;
	    public ContainerNode _milestonesHolder;
	    public ContainerNode _goldBoxHolder;
	    public BitmapTextNode _txt;
	    public ContainerNode _cardsHolder;
	    public ContainerNode _rewardTxt_texts_loc;
	    public BitmapTextNode _txt_new_cards;
	    public ContainerNode _bigBoxHolder;
	    public BitmapTextNode _coinstxt;
	    public ContainerNode _boxHolder;
	    public ContainerNode _texts;
	    public BitmapTextNode _rewardTxt;
	    public BitmapTextNode _rewardTxt_complete;
	    public BitmapTextNode _rewardTxt_final;
	    public BitmapTextNode _rewardTxt_current;
	    /// <summary>
	    /// Each event starts with an empty handler, so the click lambdas can invoke it without a
	    /// null check even when nothing has subscribed.
	    /// </summary>
	    public event Action ShowLessClicked = () => { };

        public event Action OnGoldBoxBtnClicked = () => { };
        #endregion

        #region Implementation of IAlbumStarterKitIndicationView
        public event Action ShowMoreClicked = () => { };
        #endregion

        #region PrizePreview
        private WebImageNode _prizePreviewImageNode;
        private StarterKitPrizePreviewItemsHolderView _cardsLayout;
        #endregion

	    /// <summary>
	    /// The Init helpers run after the base constructor because they attach handlers and image
	    /// nodes to scene nodes found by then; InitRecompletion creates the node that
	    /// SetRecompletionPrizeImage later uses.
	    /// </summary>
	    public AlbumStarterKitIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory, IWebImageLoader webImageLoader) 
            : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;

            InitExpanded();
            InitProgressBar(webImageLoader);
            InitPrizePreview(webImageLoader);
            InitRecompletion(webImageLoader);
        }

        #region Implementation of IAlbumStarterKitIndicationView
        /// <summary>
        /// Each sub-view property returns this object, so all presenters share one instance and one
        /// set of scene nodes, seen through different interfaces.
        /// </summary>
        public IStarterKitProgressBarView ProgressBarView => this;


        public IStarterKitExpandedPanelView ExpandedPanelView => this;


        public IStarterKitPrizePreviewView PrizePreviewView => this;


        public IStarterKitRecompletionExpandedPanelView ExpandedRecompletionPanelView => this;

        public AbstractNode Node => this;
        #endregion

        #region Events
        /// <summary>
        /// Each method below posts a fixed event name to a node's state machine; these are the
        /// names the scene's state machines respond to, so a renamed string no longer matches that
        /// transition.
        /// </summary>
        public void StarterKitProgress_OpeningHeader()
        {
            _starterKitProgress.PostStateMachineEvent("openingHeader");
        }
        public void StarterKitProgress_StaticHeader()
        {
            _starterKitProgress.PostStateMachineEvent("staticHeader");
        }
        public void StarterKitProgress_OpenAnimPopup()
        {
            _starterKitProgress.PostStateMachineEvent("openAnimPopup");
        }
        public void StarterKitProgress_CloseAnimPopup()
        {
            _starterKitProgress.PostStateMachineEvent("closeAnimPopup");
        }

        public void StarterKitProgress_RecompletionOpen()
        {
            _starterKitProgress.PostStateMachineEvent("recompletionOpen");
        }

        public void StarterKitProgress_RecompletionClose()
        {
            _starterKitProgress.PostStateMachineEvent("recompletionClose");
        }

        public void BtnSeeMore_Up()
        {
            _btnSeeMore.PostStateMachineEvent("up");
        }

        public void BoxHolderStates_Inactive()
        {
            _boxHolderStates.PostStateMachineEvent("inactive");
        }
        public void BoxHolderStates_Active()
        {
            _boxHolderStates.PostStateMachineEvent("active");
        }
        public void BoxHolderStates_Fadeout()
        {
            _boxHolderStates.PostStateMachineEvent("fadeout");
        }

        public void GoldBoxBtn_Up()
        {
            _goldBoxBtn.PostStateMachineEvent("up");
        }

        public void FakeBtn_Up()
        {
            _fakeBtn.PostStateMachineEvent("up");
        }

        public void BtnSeeLess_Up()
        {
            _btnSeeLess.PostStateMachineEvent("up");
        }

        public void RewardPanel_Default()
        {
            _rewardPanel.PostStateMachineEvent("default");
        }
        public void RewardPanel_OpenStatic()
        {
            _rewardPanel.PostStateMachineEvent("openStatic");
        }
        public void RewardPanel_Open()
        {
            _rewardPanel.PostStateMachineEvent("open");
        }
        public void RewardPanel_Completed()
        {
            _rewardPanel.PostStateMachineEvent("completed");
        }
        public void RewardPanel_CompletedStatic()
        {
            _rewardPanel.PostStateMachineEvent("completedStatic");
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Lookups run top down and each search starts from a node found earlier, so a parent's
        /// line has to stay above its children's, for example _progressBar before _boxHolderStates
        /// before _boxHolder. The base call comes last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _starterKitProgress = _sceneObject.FindById<ControlNode>("starterKitProgress");
            _btnSeeMore = _starterKitProgress.FindById<ButtonNode>("btnSeeMore");
            _progressBar = _starterKitProgress.FindById<ProgressBarNode>("progressBar");
            _statterKitProgressTxt = _starterKitProgress.FindById<BitmapTextNode>("statterKitProgressTxt");
            _goldBoxBtn = _starterKitProgress.FindById<ButtonNode>("goldBoxBtn");
            _coinsBoxHolder = _starterKitProgress.FindById<ContainerNode>("coinsBoxHolder");
            _headerTxt = _starterKitProgress.FindById<ContainerNode>("headerTxt");
            _fakeBtn = _starterKitProgress.FindById<ButtonNode>("fakeBtn");
            _btnSeeLess = _starterKitProgress.FindById<ButtonNode>("btnSeeLess");
            _rewardPanel = _starterKitProgress.FindById<ControlNode>("rewardPanel");
            _recomp_txt_1 = _starterKitProgress.FindById<BitmapTextNode>("recomp_txt_1");
            _recomp_txt_0 = _starterKitProgress.FindById<BitmapTextNode>("recomp_txt_0");
            _recomplitionReward = _starterKitProgress.FindById<BitmapTextNode>("recomplitionReward");
            _boxHolderStates = _progressBar.FindById<ControlNode>("boxHolderStates");
            _effect = _progressBar.FindById<ControlNode>("effect");
            _milestonesHolder = _progressBar.FindById<ContainerNode>("milestonesHolder");
            _goldBoxHolder = _goldBoxBtn.FindById<ContainerNode>("goldBoxHolder");
            _txt = _headerTxt.FindById<BitmapTextNode>("txt");
            _cardsHolder = _rewardPanel.FindById<ContainerNode>("cardsHolder");
            _rewardTxt_texts_loc = _rewardPanel.FindById<ContainerNode>("rewardTxt_texts_loc");
            _txt_new_cards = _rewardPanel.FindById<BitmapTextNode>("txt_new_cards");
            _bigBoxHolder = _rewardPanel.FindById<ContainerNode>("bigBoxHolder");
            _coinstxt = _rewardPanel.FindById<BitmapTextNode>("coinstxt");
            _boxHolder = _boxHolderStates.FindById<ContainerNode>("boxHolder");
            _texts = _rewardTxt_texts_loc.FindById<ContainerNode>("texts");
            _rewardTxt = _rewardTxt_texts_loc.FindById<BitmapTextNode>("rewardTxt");
            _rewardTxt_complete = _texts.FindById<BitmapTextNode>("rewardTxt_complete");
            _rewardTxt_final = _texts.FindById<BitmapTextNode>("rewardTxt_final");
            _rewardTxt_current = _texts.FindById<BitmapTextNode>("rewardTxt_current");
            base.InitializeComponents();
        }

        /// <summary>
        /// These read the wording written into the scene's text nodes and use it as templates for
        /// _rewardTxt, so reward wording comes from the scene rather than from code.
        /// </summary>
        public string RewardTxtCompleteText => _rewardTxt_complete.GetVisualText();
        public string RewardTxtFinalText => _rewardTxt_final.GetVisualText();
        public string RewardTxtCurrentText => _rewardTxt_current.GetVisualText();
        #endregion

        #region Expanded
        private void InitExpanded()
        {
            // Clicks are relayed to this class's own events, so presenters subscribe to the view
            // rather than to scene buttons.
            _btnSeeLess.Clicked += () => ShowLessClicked();
            _goldBoxBtn.Clicked += () => OnGoldBoxBtnClicked();
        }
        #endregion

        #region Implementation of IStarterKitExpandedPanelView

        /// <summary>
        /// These explicit interface methods can only be reached through
        /// IStarterKitExpandedPanelView, which presenters get from ExpandedPanelView.
        /// </summary>
        void IStarterKitExpandedPanelView.ExpandPanel()
        {
            StarterKitProgress_OpenAnimPopup();
        }

        void IStarterKitExpandedPanelView.CollapsePanel()
        {
            StarterKitProgress_CloseAnimPopup();
        }
        #endregion

        #region PrizePreview

        private void InitPrizePreview(IWebImageLoader webImageLoader)
        {
            // The preview box image goes under _bigBoxHolder and the card strip under
            // _cardsHolder; both are created once here, and SetPreviewBoxImage and SetCards only
            // change what they show.
            _prizePreviewImageNode = new WebImageNode(Game, webImageLoader, true);
            _bigBoxHolder.AddChild(_prizePreviewImageNode);

            _cardsLayout = _uiFactory.CreateAndInitialize<StarterKitPrizePreviewItemsHolderView>();
            _cardsHolder.AddChild(_cardsLayout);
        }

        public void SetPreviewBoxImage(string url)
        {
            _prizePreviewImageNode.Url = url;
        }

        public void SetCoinsPrizeAmount(string amount)
        {
            _coinstxt.TextLineRenderer.Text = amount;
        }

        public void ShowCurrentRewardText()
        {
            // _rewardTxt is the single label; the three Show methods switch its text among the
            // current, final and next-reward wordings, and the last call wins.
            _rewardTxt.TextLineRenderer.Text = RewardTxtCurrentText;
        }

        public void ShowFinalRewardText()
        {
            _rewardTxt.TextLineRenderer.Text = RewardTxtFinalText;
        }

        public void ShowNextRewardText(int points)
        {
            // string.Format fills the template with points, so a {0} in it becomes 3 when points
            // is 3; a template that refers to {1} or higher throws FormatException.
            _rewardTxt.TextLineRenderer.Text = string.Format(RewardTxtCompleteText, points);
        }

        public void SetCards(IEnumerable<PrizePreviewItemViewData> itemViewData)
        {
            // Earlier cards are removed first, so each call shows exactly the items given; an
            // empty sequence leaves the strip empty.
            _cardsLayout.PlaceCards.RemoveAllChildren();
            foreach (var viewData in itemViewData)
            {
                var prizePreviewItemView = _uiFactory.CreateAndInitialize<StarterKitPrizePreviewItemView>();
                prizePreviewItemView.SetImage(viewData.ImageUrl);
                prizePreviewItemView.SetCount(viewData.Count.ToString());
                // Each item joins the layout group before its entry animation is posted, one item
                // per view data in enumeration order.
                _cardsLayout.PlaceCards.AddLayoutElementAsChild(prizePreviewItemView);
                prizePreviewItemView.CardStates_AnimStart();
            }
        }

        /// <summary>
        /// The Play methods map prize-preview animations onto reward panel states: Open for a
        /// regular reward, Completed for the final box, Default to reset.
        /// </summary>
        public void PlayRegularAnimation()
        {
            RewardPanel_Open();
        }

        public void PlayFinalBoxAnimation()
        {
            RewardPanel_Completed();
        }

        public void PlayInitialAnimation()
        {
            RewardPanel_Default();
        }
        #endregion

        #region ProgressBar

        #region Implementation of IStarterKitProgressBarView
        /// <summary>
        /// Boxes is the same list that AddMilestoneBox appends to, exposed read only, so callers
        /// see boxes in the order they were added.
        /// </summary>
        public IReadOnlyList<IStarterKitMilestoneBoxView> Boxes => _boxes;
        #endregion

        #region Boxes
        private readonly List<StarterKitMilestonePinView> _milestones = new List<StarterKitMilestonePinView>();
        private readonly List<IStarterKitMilestoneBoxView> _boxes = new List<IStarterKitMilestoneBoxView>();

        #endregion

        #region ProgressBar

        private void InitProgressBar(IWebImageLoader webImageLoader)
        {
            _btnSeeMore.Clicked += () => ShowMoreClicked();
            // The last-milestone image sits in the gold box button's holder; SetLastMilestoneImage
            // only changes its URL.
            _lastMilestoneImageNode = new WebImageNode(Game, webImageLoader, true);
            _goldBoxHolder.AddChild(_lastMilestoneImageNode);
        }
        public void SetProgress(int completedSets, int totalSets)
        {
            // The bar value is the completed fraction, computed in float: 3 of 12 sets gives 0.25.
            // With totalSets of 0 the division yields NaN or infinity instead of throwing.
            _progressBar.Numeric.Value = (float)completedSets / totalSets;
        }

        public void SetProgressText(string text)
        {
            _statterKitProgressTxt.TextRenderer.Text = text;
        }

        public void SetActive(bool active)
        {
            // Hides or shows this whole view, not only the bar.
            Hidden = !active;
        }

        public void AddMilestone(float position, string text, bool filled)
        {
            var milestone = _uiFactory.CreateAndInitialize<StarterKitMilestonePinView>();
            _milestonesHolder.AddChild(milestone);
            // Position is a fraction of the holder's width, added to the pin's starting X: with a
            // 400-wide holder, position 0.25 moves the pin 100 to the right. The holder's width is
            // read after the pin has been added.
            milestone.TransformModel.PositionX += _milestonesHolder.BoundingRect.Width * position;
            milestone.SetFilled(filled);
            milestone.SetText(text);
            // Tracked so that SetMilestonesTextVisible reaches every pin added since the last
            // ClearMilestones.
            _milestones.Add(milestone);
        }

        public void SetMilestonesTextVisible(bool visible)
        {
            foreach (var milestone in _milestones)
            {
                milestone.SetTextVisible(visible);
            }
        }

        private WebImageNode _lastMilestoneImageNode;
        /// <summary>
        /// Setting this image also shows the header text, while SetRecompletionPrizeImage hides it,
        /// so the header's visibility follows whichever of the two ran last.
        /// </summary>
        public void SetLastMilestoneImage(string url)
        {
            _lastMilestoneImageNode.Url = url;
            _headerTxt.Hidden = false;
        }

        private WebImageNode _recompletionPrizeImageNode;
        public void SetRecompletionPrizeImage(string url)
        {
            _recompletionPrizeImageNode.Url = url;
            _headerTxt.Hidden = true;
        }
        #endregion

        #region Boxes
        /// <summary>
        /// Boxes use the same fractional placement as pins, over _boxHolder's width. The box
        /// returned is also stored in Boxes, and the id given here is what its OnBoxClicked
        /// listeners read back.
        /// </summary>
        public IStarterKitMilestoneBoxView AddMilestoneBox(float position, string boxImageUrl, int id)
        {
            var box = _uiFactory.CreateAndInitialize<StarterKitMilestoneBoxView>();
            _boxHolder.AddChild(box);
            box.SetId(id);
            box.SetImageUrl(boxImageUrl);
            box.TransformModel.PositionX += _boxHolder.BoundingRect.Width * position;
            _boxes.Add(box);
            return box;            
        }
        public void SetMilestoneBoxesVisible(bool visible)
        {            
            // Visibility changes through the box holder's state machine (active or inactive)
            // rather than through Hidden.
            if (visible)
                BoxHolderStates_Active();
            else
                BoxHolderStates_Inactive();
        }
        #endregion
        #endregion

        #region Milestones

        /// <summary>
        /// Children are detached without disposal, and _boxes is cleared here, so Boxes no longer
        /// lists earlier boxes after this call.
        /// </summary>
        public void ClearMilestones()
        {
            // After this, SetMilestonesTextVisible no longer reaches earlier pins either.
            _milestones.Clear();
            _boxes.Clear();
            _milestonesHolder.RemoveAllChildren(ComponentRemoveMode.DoNotDispose);
            _boxHolder.RemoveAllChildren(ComponentRemoveMode.DoNotDispose);
        }
        #endregion

        private void InitRecompletion(IWebImageLoader webImageLoader)
        {
            // The recompletion prize image is placed in _coinsBoxHolder.
            _recompletionPrizeImageNode = new WebImageNode(Game, webImageLoader, true);
            _coinsBoxHolder.AddChild(_recompletionPrizeImageNode);
        }

        #region Implementation of IStarterKitRecompletionExpandedPanelView

        void IStarterKitRecompletionExpandedPanelView.CollapseRecompletionPanel()
        {
            StarterKitProgress_RecompletionClose();
        }

        void IStarterKitRecompletionExpandedPanelView.ExpandRecompletionPanel()
        {
            StarterKitProgress_RecompletionOpen();
        }

        void IStarterKitRecompletionExpandedPanelView.SetPrizeText(string prizeText)
        {
            // Only the prize text changes here; expanding and collapsing are separate
            // state-machine events on the root progress node.
            _recomplitionReward.ChangeText(prizeText);
        }
        #endregion
    }
}
