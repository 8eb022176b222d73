/*
 * Drives the popup for a running tournament arena. The constructor wires close handling, three web
 * image nodes and two button clicks. The Set* methods then push text, timer and reward data into
 * nodes that InitializeComponents looked up by id in the scene. The own-clan item and its
 * statistics panel are switched by posting named events to their state machines, so what shows
 * depends on those events as well as on Hidden flags. Clicks go out through OwnClanFloatingClicked
 * and WallClicked, and Dispose removes the click handlers and detaches the view from its parent.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
    [SceneResource("ClansTournaments/Arena/sceneClansTournamentsArena@.object", ScreenConstructor.OWN_THREAD, SceneVersion.V3)]
    public class ClansTournamentsArenaView : PopupV3<Unit>,
                                             IClansTournamentsArenaView
    {
        /// <summary>
        /// Both events start with an empty handler, so the private forwarders can invoke them
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event Action OwnClanFloatingClicked = () => { };
        public event Action WallClicked = () => { };

        /// <summary>
        /// The three image nodes are created in the constructor as children of their holders;
        /// setting Url on them is how the clan icon and reward images change.
        /// </summary>
        private readonly WebImageNode _logoImageNode;
        private readonly WebImageNode _customDynamicRewardImageNode;
        private readonly WebImageNode _skuImageNode;
        /// <summary>
        /// Built from the timer container and TimerDayTemplate, and handed to TimeFormatter on
        /// every SetTimer call to choose the day wording.
        /// </summary>
        private readonly IPluralTextResolver _pluralDayTextResolver;

        /// <summary>
        /// The {0} slot lines up with the suffixes of the timerTxt_day_zero, _one, _two, _few,
        /// _many and _other nodes found under _timerToExpire.
        /// </summary>
        private const string TimerDayTemplate = "timerTxt_day_{0}";

        /// <summary>
        /// These public fields are filled by InitializeComponents from scene ids. The constructor
        /// body dereferences several of them, so it depends on that lookup having already run.
        /// </summary>
        public ContainerNode _placeItem;
        public ControlNode _myClanTransitionStates;
        public ContainerNode _openWall;
        public ContainerNode _timerToExpire;
        public ButtonNode _closeBtn;
        public BitmapTextNode _descriptionTxt;
        public BitmapTextNode _headerTxt;
        public BitmapTextNode _itemClanNameTxt;
        public BitmapTextNode _placeNumTxt;
        public ControlNode _clanStatistic;
        public ContainerNode _clanIconHolder;
        public ButtonNode _clanBtn;
        public ButtonNode _openWallBtn;
        public LinearLayoutGroupNode _newMessageCounter;
        public BitmapTextNode _timerTxt;
        public BitmapTextNode _timerTxt_day_zero;
        public BitmapTextNode _timerTxt_day_one;
        public BitmapTextNode _timerTxt_day_two;
        public BitmapTextNode _timerTxt_day_few;
        public BitmapTextNode _timerTxt_day_many;
        public BitmapTextNode _timerTxt_day_other;
        public SpriteNode _plusSymbol;
        public ContainerNode _skusImageHolder;
        public BitmapTextNode _clanPointsTxt;
        public BitmapTextNode _coinsTxt;
        public ContainerNode _customDynamicRewardHolder;
        public BitmapTextNode _newMessageCounterTxt;

        /// <summary>
        /// The unread counter starts hidden here and stays hidden until SetWallUnreadCount receives
        /// non-empty text.
        /// </summary>
        public ClansTournamentsArenaView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader, IPluralTextResolver textResolver) : base(node, contentManager)
        {
            HandleCloseButton(_closeBtn);
            _logoImageNode = new WebImageNode(_clanIconHolder.Game, webImageLoader, true);
            _clanIconHolder.AddChild(_logoImageNode);
            _customDynamicRewardImageNode = new WebImageNode(_customDynamicRewardHolder.Game, webImageLoader, true);
            _customDynamicRewardHolder.AddChild(_customDynamicRewardImageNode);
            _skuImageNode = new WebImageNode(_skusImageHolder.Game, webImageLoader, true);
            _skusImageHolder.AddChild(_skuImageNode);

            _clanBtn.Clicked += OnOwnFloatingClicked;
            _newMessageCounter.Hidden = true;
            _openWallBtn.Clicked += OnWallClicked;

            _pluralDayTextResolver = textResolver.InitFromArt(_timerToExpire, TimerDayTemplate);
        }

        public void SetTitle(string title)
        {
            _headerTxt.TextLineRenderer.Text = title;
        }

        public void SetSubTitle(string subTitle)
        {
            _descriptionTxt.TextLineRenderer.Text = subTitle;
        }

        public void SetTimer(TimeSpan timerText)
        {
            // The remaining time is passed as its full tick count, together with the day resolver,
            // so the formatter gets both the duration and the plural day form.
            _timerTxt.TextLineRenderer.Text = TimeFormatter.FormatTimeToEnd(timerText.Ticks, _pluralDayTextResolver);
        }

        /// <summary>
        /// Exposes _placeItem so callers can fill the scrolling list; this view itself never adds
        /// children to it.
        /// </summary>
        public ContainerNode ScrollContainer => _placeItem;

        /// <summary>
        /// The static, show and hide entry points differ only in which event they post to
        /// _myClanTransitionStates.
        /// </summary>
        public void ShowOwnFloatingItemStatic()
        {
            MyClanTransitionStates_Static();
        }

        public void ShowOwnFloatingItemAnimated()
        {
            MyClanTransitionStates_Show();
        }

        public void HideOwnFloatingItemAnimated()
        {
            MyClanTransitionStates_Hide();
        }

        /// <summary>
        /// Fills the own-clan item: the name as given, the rank through ToString, and the points
        /// with comma grouping. SetRewardState then picks which statistics layout to post.
        /// </summary>
        public void SetOwnFloatingData(ClansTournamentsScrollUsualViewData ownClanModel)
        {
            _itemClanNameTxt.TextLineRenderer.Text = ownClanModel.ClanName;
            _placeNumTxt.TextLineRenderer.Text = ownClanModel.Rank.ToString();
            _clanPointsTxt.TextRenderer.Text = ownClanModel.PointsBalance.ToCommaSeparatedString();
            _logoImageNode.Url = ownClanModel.ClanIcon;
            SetRewardState(ownClanModel.Reward);
        }

        /// <summary>
        /// Chooses one reward display by priority: custom bottom image, then the first SKU image,
        /// then formatted coins, else points only. With no custom image and two SKU URLs, only the
        /// first URL is shown, along with the plus symbol. An empty SkuImagesUrls gives null from
        /// FirstOrDefault and falls through to coins.
        /// </summary>
        private void SetRewardState(TournamentsClanRewardScrollViewData ownRewardData)
        {
            // Hidden first, so a SKU reward from an earlier call does not stay visible when this
            // call takes another branch.
            _plusSymbol.Hidden = true;
            _skusImageHolder.Hidden = true;
            var bottomImage = ownRewardData.CustomBottomImageUrl;
            if (!string.IsNullOrEmpty(bottomImage))
            {
                _customDynamicRewardImageNode.Url = bottomImage;
                // The custom-image branch and the SKU branch post the same
                // myClanPointsAndCustomReward state; only the plus symbol and SKU holder
                // visibility tell them apart.
                ClanStatistic_MyClanPointsAndCustomReward();
                return;
            }
            var firstSkuUrl = ownRewardData.SkuImagesUrls.FirstOrDefault();
            if (!string.IsNullOrEmpty(firstSkuUrl))
            {
                _plusSymbol.Hidden = false;
                _skusImageHolder.Hidden = false;
                _skuImageNode.Url = firstSkuUrl;
                ClanStatistic_MyClanPointsAndCustomReward();
                return;
            }
            var coinsAmount = ownRewardData.CoinsAmountFormatted;
            if (!string.IsNullOrEmpty(coinsAmount))
            {
                // Coins text is written only in this branch, so the other branches leave any
                // earlier coins text in the node.
                _coinsTxt.TextLineRenderer.Text = coinsAmount;
                ClanStatistic_MyClanPointsAndCoins();
                return;
            }
            ClanStatistic_MyClanPoints();
        }

        /// <summary>
        /// Null or empty text hides the counter and returns before the text is touched, so the last
        /// count stays in the node while it is hidden.
        /// </summary>
        public void SetWallUnreadCount(string counterText)
        {
            var noCounter = string.IsNullOrEmpty(counterText);
            _newMessageCounter.Hidden = noCounter;
            if (noCounter)
            {
                return;
            }
            _newMessageCounterTxt.TextLineRenderer.Text = counterText;
        }

        private void OnOwnFloatingClicked()
        {
            OwnClanFloatingClicked();
        }

        private void OnWallClicked()
        {
            WallClicked();
        }

        /// <summary>
        /// Click handlers are removed only on explicit disposal, before the view leaves its parent
        /// and the base class finishes disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _clanBtn.Clicked -= OnOwnFloatingClicked;
                _openWallBtn.Clicked -= OnWallClicked;
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper posts one fixed event name to a scene node's state machine; changing a
        /// string here changes which scene event is sent.
        /// </summary>
        public void MyClanTransitionStates_Default()
        {
            _myClanTransitionStates.PostStateMachineEvent("default");
        }

        public void MyClanTransitionStates_Hide()
        {
            _myClanTransitionStates.PostStateMachineEvent("hide");
        }

        public void MyClanTransitionStates_Show()
        {
            _myClanTransitionStates.PostStateMachineEvent("show");
        }

        public void MyClanTransitionStates_Static()
        {
            _myClanTransitionStates.PostStateMachineEvent("static");
        }

        /// <summary>
        /// The statistics events come in Usual and MyClan variants; SetRewardState chooses among
        /// MyClanPoints, MyClanPointsAndCoins and MyClanPointsAndCustomReward.
        /// </summary>
        public void ClanStatistic_UsualClanPoints()
        {
            _clanStatistic.PostStateMachineEvent("usualClanPoints");
        }

        public void ClanStatistic_UsualClanPointsAndCoins()
        {
            _clanStatistic.PostStateMachineEvent("usualClanPointsAndCoins");
        }

        public void ClanStatistic_UsualClanPointsAndCustomReward()
        {
            _clanStatistic.PostStateMachineEvent("usualClanPointsAndCustomReward");
        }

        public void ClanStatistic_MyClanPoints()
        {
            _clanStatistic.PostStateMachineEvent("myClanPoints");
        }

        public void ClanStatistic_MyClanPointsAndCoins()
        {
            _clanStatistic.PostStateMachineEvent("myClanPointsAndCoins");
        }

        public void ClanStatistic_MyClanPointsAndCustomReward()
        {
            _clanStatistic.PostStateMachineEvent("myClanPointsAndCustomReward");
        }

        /// <summary>
        /// The Up helpers post "up" to a button's state machine, separately from that button's
        /// Clicked handler.
        /// </summary>
        public void ClanBtn_Up()
        {
            _clanBtn.PostStateMachineEvent("up");
        }

        public void OpenWallBtn_Up()
        {
            _openWallBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// Parents are looked up before their children. _myClanTransitionStates, _openWall,
        /// _timerToExpire, _clanStatistic and _newMessageCounter must each be assigned before the
        /// FindById calls made on them, or those calls would run on null. base.InitializeComponents
        /// runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _placeItem = _sceneObject.FindById<ContainerNode>("placeItem");
            _myClanTransitionStates = _sceneObject.FindById<ControlNode>("myClanTransitionStates");
            _openWall = _sceneObject.FindById<ContainerNode>("openWall");
            _timerToExpire = _sceneObject.FindById<ContainerNode>("timerToExpire");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _descriptionTxt = _sceneObject.FindById<BitmapTextNode>("descriptionTxt");
            _headerTxt = _sceneObject.FindById<BitmapTextNode>("headerTxt");
            _itemClanNameTxt = _myClanTransitionStates.FindById<BitmapTextNode>("ItemClanNameTxt");
            _placeNumTxt = _myClanTransitionStates.FindById<BitmapTextNode>("placeNumTxt");
            _clanStatistic = _myClanTransitionStates.FindById<ControlNode>("clanStatistic");
            _clanIconHolder = _myClanTransitionStates.FindById<ContainerNode>("clanIconHolder");
            _clanBtn = _myClanTransitionStates.FindById<ButtonNode>("clanBtn");
            _openWallBtn = _openWall.FindById<ButtonNode>("openWallBtn");
            _newMessageCounter = _openWall.FindById<LinearLayoutGroupNode>("newMessageCounter");
            _timerTxt = _timerToExpire.FindById<BitmapTextNode>("timerTxt");
            _timerTxt_day_zero = _timerToExpire.FindById<BitmapTextNode>("timerTxt_day_zero");
            _timerTxt_day_one = _timerToExpire.FindById<BitmapTextNode>("timerTxt_day_one");
            _timerTxt_day_two = _timerToExpire.FindById<BitmapTextNode>("timerTxt_day_two");
            _timerTxt_day_few = _timerToExpire.FindById<BitmapTextNode>("timerTxt_day_few");
            _timerTxt_day_many = _timerToExpire.FindById<BitmapTextNode>("timerTxt_day_many");
            _timerTxt_day_other = _timerToExpire.FindById<BitmapTextNode>("timerTxt_day_other");
            _plusSymbol = _clanStatistic.FindById<SpriteNode>("plusSymbol");
            _skusImageHolder = _clanStatistic.FindById<ContainerNode>("skusImageHolder");
            _clanPointsTxt = _clanStatistic.FindById<BitmapTextNode>("clanPointsTxt");
            _coinsTxt = _clanStatistic.FindById<BitmapTextNode>("coinsTxt");
            _customDynamicRewardHolder = _clanStatistic.FindById<ContainerNode>("customDynamicRewardHolder");
            _newMessageCounterTxt = _newMessageCounter.FindById<BitmapTextNode>("newMessageCounterTxt");
            base.InitializeComponents();
        }
    }
}
