/*
 * Shows the top three clans of a tournament as one scroll list item on a podium, with an info
 * button that opens a reward panel. The constructor builds one place component for each of ranks 1
 * to 3. Each one is wired to the scene nodes that InitializeComponents finds by id, and each one's
 * clicks are passed on through ClanItemClicked. SetData resets the item's animation states, then
 * gives each place the winner whose Rank equals that place. OnScroll stores the content offset,
 * which IsBigPartOfPodiumVisible compares with 65% of the item height to decide whether the info
 * button shows. The _isInfoBtnShown and _isExpanded flags stop the same state-machine event from
 * being posted twice in a row.
 */
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Analytics;
using System;
using System.Linq;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    [SceneResource("ClansTournaments/Arena/sceneMedalStandItem.object", ScreenConstructor.Gui, ContentSystem.Scenes.SceneVersion.StandAlone)]
    public class ClansTournamentsPodiumScrollView : ScrollItemNode, IDataView<ClansTournamentsScrollPodiumViewData>, IClansTournamentsScrollViewBase
    {
        /// <summary>
        /// Both events start with a no-op handler, so OnClanClicked and Dispose can raise them
        /// without a null check, even when no one has subscribed.
        /// </summary>
        public event Action<ITournamentsClanClickedEventModel> ClanItemClicked = b => { };
        public event Action<IClansTournamentsScrollViewBase> OnDestroy = b => { };

        /// <summary>
        /// Holds the places for ranks 1, 2 and 3, in that order. SetData fills them and Dispose
        /// unsubscribes and disposes them.
        /// </summary>
        private readonly ClansTournamentsPodiumPlaceComponent[] _placeComponents;
        private readonly IWebImageLoader _webImageLoader;
        private readonly ITournamentsArenaAnalytics _arenaAnalytics;

        /// <summary>
        /// Set by SetData to true when any entry in the model's WinnersList has IsOwn. The check
        /// covers the whole list, including entries whose rank matches no place.
        /// </summary>
        public bool IsContainsOwnClan { get; private set; }
        /// <summary>
        /// Starts true, so the first ShowInfoButtonWithAnim call posts nothing. Only a hide, or the
        /// empty state set in ResetItem, makes a later show post showInfoBtn.
        /// </summary>
        private bool _isInfoBtnShown = true;
        /// <summary>
        /// True while the reward panel is open. OnInfoClicked flips it through ShowRewardsWithAnim
        /// and HideRewardsWithAnim, and ResetItem clears it.
        /// </summary>
        private bool _isExpanded = false;
        /// <summary>
        /// Defaults to 0, so before any OnScroll call the podium counts as mostly visible whenever
        /// the item height is not negative.
        /// </summary>
        private float _lastContentOffsetY;

        public ClansTournamentsPodiumScrollView([NotNull] AbstractNode node,
                                                [NotNull] Monosyne.Content.IHierarchicContentManager contentManager,
                                                [NotNull] IWebImageLoader webImageLoader,
                                                [NotNull] ITournamentsArenaAnalytics arenaAnalytics) : base(node, contentManager)
        {
            // The image loader must be stored before the Build calls below, because each of them
            // passes _webImageLoader into its place component.
            _webImageLoader = webImageLoader;
            _arenaAnalytics = arenaAnalytics;
            _placeComponents = new[]
            {
                BuildFirstPlace(),
                BuildSecondPlace(),
                BuildThirdPlace()
            };
            // Each subscription here has a matching unsubscription in Dispose. If a place is added
            // to this array, it is covered by both loops.
            _placeComponents.Each(place => place.ItemClicked += OnClanClicked);
            // The body uses _infoBtn and the place nodes, so the fields set in
            // InitializeComponents must already hold their nodes by the time this code runs.
            _infoBtn.Clicked += OnInfoClicked;
            IncreaseDrawOrder();
        }

        private void OnClanClicked(ITournamentsClanClickedEventModel clanClickedEventModel)
        {
            // Passes the click model on unchanged to whoever listens on ClanItemClicked.
            ClanItemClicked(clanClickedEventModel);
        }

        public void SetData(ClansTournamentsScrollPodiumViewData model, int tag)
        {
            // The item can be given new data while it is reused, so it is reset first. This drops
            // an open reward panel and any cover animation left from the earlier data.
            ResetItem();
            foreach (var podiumPlaceComponent in _placeComponents)
            {
                // Matches on Rank. If two winners share a rank, the first one in the array wins,
                // and winners ranked outside 1 to 3 are never shown. For example, the list [rank
                // 2, rank 1, rank 2] gives place 1 the second entry, place 2 the first entry, and
                // logs an error for place 3.
                var participantData = model.WinnersList.FirstOrDefault(winner => winner.Rank == podiumPlaceComponent.Place);
                if (participantData == null)
                {
                    // A missing rank is not thrown as an error. The place is filled with the
                    // shared Empty data, so it shows blank name and icon strings and zero points
                    // instead of keeping the old values.
                    Log.Error($"Can not set participant data for podium place:{podiumPlaceComponent.Place}. Model is incorrect. Setting Empty");
                    podiumPlaceComponent.SetData(ClansTournamentsScrollUsualViewData.Empty);
                }
                else
                {
                    podiumPlaceComponent.SetData(participantData);
                }
            }
            IsContainsOwnClan = model.WinnersList.Any(clan => clan.IsOwn);
        }

        private void ResetItem()
        {
            // Posts the default reward state and the static pedestal cover with no animation.
            // _isExpanded is cleared directly rather than through HideRewardsWithAnim, so no hide
            // animation plays.
            RewardStates_Default();
            PedestalElement_StaticCover();
            _isExpanded = false;
            // Uses the offset stored by the last OnScroll call, so a reused item that is shown
            // scrolled past the threshold starts with its info button in the empty state.
            if (IsBigPartOfPodiumVisible)
            {
                ShowInfoButtonWithAnim();
            }
            else
            {
                // Unlike HideInfoButtonWithAnim, this posts the empty state whatever the flag
                // says. Setting the flag to false afterwards means the next ShowInfoButtonWithAnim
                // will post showInfoBtn.
                InfoBtnStates_EmptyInfoBtn();
                _isInfoBtnShown = false;
            }
        }

        public override void Dispose()
        {
            // The order is: unsubscribe from the button and the places, dispose the places, raise
            // OnDestroy, and only then dispose the base. This way OnDestroy listeners still get a
            // live item.
            _infoBtn.Clicked -= OnInfoClicked;
            foreach (ClansTournamentsPodiumPlaceComponent place in _placeComponents)
            {
                place.ItemClicked -= OnClanClicked;
                place.Dispose();
            }
            OnDestroy(this);
            base.Dispose();
        }

        public void OnScroll(float contentOffsetY)
        {
            // The offset is stored first so that IsBigPartOfPodiumVisible, and a later ResetItem,
            // both read the new value.
            _lastContentOffsetY = contentOffsetY;
            if (IsBigPartOfPodiumVisible)
            {
                ShowInfoButtonWithAnim();
            }
            else
            {
                // Rewards are collapsed before the button hides. Once _isInfoBtnShown is false,
                // OnInfoClicked returns early, so an open panel could no longer be closed by
                // clicking.
                HideRewardsWithAnim();
                HideInfoButtonWithAnim();
            }
        }

        private void OnInfoClicked()
        {
            // Clicks arriving while the button is hidden or empty are ignored, so the reward panel
            // can only open while the button is shown.
            if (!_isInfoBtnShown)
            {
                return;
            }

            // Each accepted click toggles the panel. An open panel is hidden and a closed one is
            // shown.
            if (_isExpanded)
            {
                HideRewardsWithAnim();
            }
            else
            {
                ShowRewardsWithAnim();
            }
        }

        private void ShowRewardsWithAnim()
        {
            if (!_isExpanded)
            {
                RewardStates_Show();
                _isExpanded = true;
                // Analytics are logged only when the panel opens. Closing it, or a reset, logs
                // nothing.
                _arenaAnalytics.LogRewardInfoClicked();
            }
        }

        private void HideRewardsWithAnim()
        {
            // The guard makes repeated calls harmless. OnScroll calls this on every scroll event
            // below the threshold, but hide is posted only once.
            if (_isExpanded)
            {
                RewardStates_Hide();
                _isExpanded = false;
            }
        }

        private void ShowInfoButtonWithAnim()
        {
            // Like the guard below, this posts only on a change of state, so scrolling within the
            // visible range does not restart the show animation.
            if (!_isInfoBtnShown)
            {
                InfoBtnStates_ShowInfoBtn();
                _isInfoBtnShown = true;
            }
        }

        private void HideInfoButtonWithAnim()
        {
            if (_isInfoBtnShown)
            {
                InfoBtnStates_HideInfoBtn();
                _isInfoBtnShown = false;
            }
        }

        private void IncreaseDrawOrder()
        {
            // Takes the first entry of Views and raises its DrawOrder to 100. When Views is empty,
            // nothing changes.
            GameComponent lastView = Views.FirstOrDefault();
            if (lastView != null)
            {
                lastView.DrawOrder = 100;
            }
        }

        private bool IsBigPartOfPodiumVisible
        {
            get
            {
                // With ItemSize.Height = 400, the threshold is 0.65 × 400 = 260. An offset of 200
                // or exactly 260 counts as visible, and an offset of 261 does not.
                return _lastContentOffsetY <= (ItemSize.Height * 0.65f);
            }
        }

        private ClansTournamentsPodiumPlaceComponent BuildFirstPlace()
        {
            // The first argument is the place number that SetData compares with each winner's
            // Rank. The two frame arguments are method groups, so the component can post showFrame
            // or hideFrame to _place_1myClanFrame itself.
            return new ClansTournamentsPodiumPlaceComponent(1,
                                                            _place_1clanName0Txt,
                                                            _place_1clanPointsTxt,
                                                            _mCGlow1clanIconHolder,
                                                            _reward_1coinsRewardTxt,
                                                            _upperDynamicRewardHolder1,
                                                            _upperDefaultReward1,
                                                            _reward_1bottomDynamicRewardHolder,
                                                            _reward_1plusSymbol,
                                                            _reward_1extraRewardIconInReward,
                                                            Place_1myClanFrame_ShowFrame,
                                                            Place_1myClanFrame_HideFrame,
                                                            _webImageLoader,
                                                            _place_1clanBtn);
        }

        private ClansTournamentsPodiumPlaceComponent BuildSecondPlace()
        {
            // Same wiring as BuildFirstPlace, but for place 2. Every node passed in must come from
            // the place_2 or reward_2 subtrees, or from the holders numbered 2.
            return new ClansTournamentsPodiumPlaceComponent(2,
                                                            _place_2clanName0Txt,
                                                            _place_2clanPointsTxt,
                                                            _mCGlow2clanIconHolder,
                                                            _reward_2coinsRewardTxt,
                                                            _upperDynamicRewardHolder2,
                                                            _upperDefaultReward2,
                                                            _reward_2bottomDynamicRewardHolder,
                                                            _reward_2plusSymbol,
                                                            _reward_2extraRewardIconInReward,
                                                            Place_2myClanFrame_ShowFrame,
                                                            Place_2myClanFrame_HideFrame,
                                                            _webImageLoader,
                                                            _place_2clanBtn);
        }

        private ClansTournamentsPodiumPlaceComponent BuildThirdPlace()
        {
            // Same wiring again, for place 3. Mixing up a node's number here would show one clan's
            // data under another clan's place.
            return new ClansTournamentsPodiumPlaceComponent(3,
                                                            _place_3clanName0Txt,
                                                            _place_3clanPointsTxt,
                                                            _mCGlow3clanIconHolder,
                                                            _reward_3coinsRewardTxt,
                                                            _upperDynamicRewardHolder3,
                                                            _upperDefaultReward3,
                                                            _reward_3bottomDynamicRewardHolder,
                                                            _reward_3plusSymbol,
                                                            _reward_3extraRewardIconInReward,
                                                            Place_3myClanFrame_ShowFrame,
                                                            Place_3myClanFrame_HideFrame,
                                                            _webImageLoader,
                                                            _place_3clanBtn);
        }

        #region EditorAPI

        /// <summary>
        /// Each EditorAPI method posts one named event to a node's state machine. The event strings
        /// must match the states defined in the scene object. For every background, glow, frame and
        /// click button, the three places repeat the same events.
        /// </summary>
        public void MCBackground3_StaticBackground()
        {
            _mCBackground3.PostStateMachineEvent("staticBackground");
        }

        public void MCBackground3_AnimBackground()
        {
            _mCBackground3.PostStateMachineEvent("animBackground");
        }

        public void MCGlow3_HideGlow()
        {
            _mCGlow3.PostStateMachineEvent("hideGlow");
        }

        public void MCGlow3_ShowGlow()
        {
            _mCGlow3.PostStateMachineEvent("showGlow");
        }

        public void Place_3myClanFrame_HideFrame()
        {
            _place_3myClanFrame.PostStateMachineEvent("hideFrame");
        }

        public void Place_3myClanFrame_ShowFrame()
        {
            _place_3myClanFrame.PostStateMachineEvent("showFrame");
        }

        public void Place_3clanBtn_Up()
        {
            _place_3clanBtn.PostStateMachineEvent("up");
        }

        public void MCBackground2_StaticBackground()
        {
            _mCBackground2.PostStateMachineEvent("staticBackground");
        }

        public void MCBackground2_AnimBackground()
        {
            _mCBackground2.PostStateMachineEvent("animBackground");
        }

        public void MCGlow2_HideGlow()
        {
            _mCGlow2.PostStateMachineEvent("hideGlow");
        }

        public void MCGlow2_ShowGlow()
        {
            _mCGlow2.PostStateMachineEvent("showGlow");
        }

        public void Place_2myClanFrame_HideFrame()
        {
            _place_2myClanFrame.PostStateMachineEvent("hideFrame");
        }

        public void Place_2myClanFrame_ShowFrame()
        {
            _place_2myClanFrame.PostStateMachineEvent("showFrame");
        }

        public void Place_2clanBtn_Up()
        {
            _place_2clanBtn.PostStateMachineEvent("up");
        }

        public void MCBackground1_StaticBackground()
        {
            _mCBackground1.PostStateMachineEvent("staticBackground");
        }

        public void MCBackground1_AnimBackground()
        {
            _mCBackground1.PostStateMachineEvent("animBackground");
        }

        public void MCGlow1_HideGlow()
        {
            _mCGlow1.PostStateMachineEvent("hideGlow");
        }

        public void MCGlow1_ShowGlow()
        {
            _mCGlow1.PostStateMachineEvent("showGlow");
        }

        public void Place_1myClanFrame_HideFrame()
        {
            _place_1myClanFrame.PostStateMachineEvent("hideFrame");
        }

        public void Place_1myClanFrame_ShowFrame()
        {
            _place_1myClanFrame.PostStateMachineEvent("showFrame");
        }

        public void Place_1clanBtn_Up()
        {
            _place_1clanBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// These four events drive the info button's container. Of them, only showInfoBtn,
        /// hideInfoBtn and emptyInfoBtn are posted by the class's own logic, through the
        /// flag-guarded methods and ResetItem.
        /// </summary>
        public void InfoBtnStates_ShowInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("showInfoBtn");
        }

        public void InfoBtnStates_StaticInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("staticInfoBtn");
        }

        public void InfoBtnStates_HideInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("hideInfoBtn");
        }

        public void InfoBtnStates_EmptyInfoBtn()
        {
            _infoBtnStates.PostStateMachineEvent("emptyInfoBtn");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }

        public void InfoBtn_Disabled()
        {
            _infoBtn.PostStateMachineEvent("disabled");
        }

        /// <summary>
        /// default is posted by ResetItem, and show and hide by the reward toggle. Only show and
        /// hide change _isExpanded, through their callers.
        /// </summary>
        public void RewardStates_Default()
        {
            _rewardStates.PostStateMachineEvent("default");
        }

        public void RewardStates_Show()
        {
            _rewardStates.PostStateMachineEvent("show");
        }

        public void RewardStates_Hide()
        {
            _rewardStates.PostStateMachineEvent("hide");
        }

        public void RewardIgnoreWidget_Up()
        {
            _rewardIgnoreWidget.PostStateMachineEvent("up");
        }

        /// <summary>
        /// ResetItem posts staticCover. The two animated covers are not called from this class.
        /// </summary>
        public void PedestalElement_StaticCover()
        {
            _pedestalElement.PostStateMachineEvent("staticCover");
        }

        public void PedestalElement_AnimCover1()
        {
            _pedestalElement.PostStateMachineEvent("animCover1");
        }

        public void PedestalElement_AnimCover2()
        {
            _pedestalElement.PostStateMachineEvent("animCover2");
        }

        #endregion

        #region EditorInitialization

        /// <summary>
        /// Each node is searched for by id under a parent found earlier, so a parent must be
        /// assigned before its children. For example, _place_3 comes before _mCGlow3, which comes
        /// before _mCGlow3clanIconHolder. Ids such as clanPointsTxt repeat under each place, and
        /// the scoped search keeps them apart. The base initialization runs last, after every field
        /// is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _medalStand = _sceneObject.FindById<ControlNode>("medalStand");
            _place_3 = _medalStand.FindById<ControlNode>("place_3");
            _place_2 = _medalStand.FindById<ControlNode>("place_2");
            _place_1 = _medalStand.FindById<ControlNode>("place_1");
            _infoBtnStates = _medalStand.FindById<ControlNode>("infoBtnStates");
            _rewardStates = _medalStand.FindById<ControlNode>("rewardStates");
            _pedestalElement = _medalStand.FindById<ControlNode>("pedestalElement");
            _mCBackground3 = _place_3.FindById<ControlNode>("MCBackground3");
            _mCGlow3 = _place_3.FindById<ControlNode>("MCGlow3");
            _mCBackground2 = _place_2.FindById<ControlNode>("MCBackground2");
            _mCGlow2 = _place_2.FindById<ControlNode>("MCGlow2");
            _mCBackground1 = _place_1.FindById<ControlNode>("MCBackground1");
            _mCGlow1 = _place_1.FindById<ControlNode>("MCGlow1");
            _infoBtn = _infoBtnStates.FindById<ButtonNode>("infoBtn");
            _reward_2 = _rewardStates.FindById<ContainerNode>("reward_2");
            _reward_1 = _rewardStates.FindById<ContainerNode>("reward_1");
            _reward_3 = _rewardStates.FindById<ContainerNode>("reward_3");
            _rewardTxt = _rewardStates.FindById<BitmapTextNode>("rewardTxt");
            _rewardIgnoreWidget = _rewardStates.FindById<ButtonNode>("rewardIgnoreWidget");
            _upperDefaultReward2 = _pedestalElement.FindById<SpriteNode>("upperDefaultReward2");
            _upperDynamicRewardHolder2 = _pedestalElement.FindById<ContainerNode>("upperDynamicRewardHolder2");
            _upperDefaultReward1 = _pedestalElement.FindById<SpriteNode>("upperDefaultReward1");
            _upperDynamicRewardHolder1 = _pedestalElement.FindById<ContainerNode>("upperDynamicRewardHolder1");
            _upperDefaultReward3 = _pedestalElement.FindById<SpriteNode>("upperDefaultReward3");
            _upperDynamicRewardHolder3 = _pedestalElement.FindById<ContainerNode>("upperDynamicRewardHolder3");
            _place_3clanPointsTxt = _place_3.FindById<BitmapTextNode>("clanPointsTxt");
            _place_2clanPointsTxt = _place_2.FindById<BitmapTextNode>("clanPointsTxt");
            _place_1clanPointsTxt = _place_1.FindById<BitmapTextNode>("clanPointsTxt");
            _place_3clanName0Txt = _place_3.FindById<BitmapTextNode>("clanName0Txt");
            _place_2clanName0Txt = _place_2.FindById<BitmapTextNode>("clanName0Txt");
            _place_1clanName0Txt = _place_1.FindById<BitmapTextNode>("clanName0Txt");
            _place_3myClanFrame = _place_3.FindById<ControlNode>("myClanFrame");
            _place_2myClanFrame = _place_2.FindById<ControlNode>("myClanFrame");
            _place_1myClanFrame = _place_1.FindById<ControlNode>("myClanFrame");
            _place_3clanBtn = _place_3.FindById<ButtonNode>("clanBtn");
            _place_2clanBtn = _place_2.FindById<ButtonNode>("clanBtn");
            _place_1clanBtn = _place_1.FindById<ButtonNode>("clanBtn");
            _mCGlow3clanIconHolder = _mCGlow3.FindById<ContainerNode>("clanIconHolder");
            _mCGlow2clanIconHolder = _mCGlow2.FindById<ContainerNode>("clanIconHolder");
            _mCGlow1clanIconHolder = _mCGlow1.FindById<ContainerNode>("clanIconHolder");
            _reward_2coinsRewardTxt = _reward_2.FindById<BitmapTextNode>("coinsRewardTxt");
            _reward_1coinsRewardTxt = _reward_1.FindById<BitmapTextNode>("coinsRewardTxt");
            _reward_3coinsRewardTxt = _reward_3.FindById<BitmapTextNode>("coinsRewardTxt");
            _reward_2plusSymbol = _reward_2.FindById<SpriteNode>("plusSymbol");
            _reward_1plusSymbol = _reward_1.FindById<SpriteNode>("plusSymbol");
            _reward_3plusSymbol = _reward_3.FindById<SpriteNode>("plusSymbol");
            _reward_2extraRewardIconInReward = _reward_2.FindById<ContainerNode>("extraRewardIconInReward");
            _reward_1extraRewardIconInReward = _reward_1.FindById<ContainerNode>("extraRewardIconInReward");
            _reward_3extraRewardIconInReward = _reward_3.FindById<ContainerNode>("extraRewardIconInReward");
            _reward_2bottomDynamicRewardHolder = _reward_2.FindById<ContainerNode>("bottomDynamicRewardHolder");
            _reward_1bottomDynamicRewardHolder = _reward_1.FindById<ContainerNode>("bottomDynamicRewardHolder");
            _reward_3bottomDynamicRewardHolder = _reward_3.FindById<ContainerNode>("bottomDynamicRewardHolder");
            base.InitializeComponents();
        }
        /// <summary>
        /// Used by SetData to report a podium place that has no matching winner.
        /// </summary>
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ClansTournamentsPodiumScrollView", null);

        /// <summary>
        /// Public node fields filled by InitializeComponents. Each name joins its parent's name
        /// with the scene id, which is how the three places' nodes that share an id are told apart.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _medalStand;
        public Monosyne.Scene.V3.ControlNode _place_3;
        public Monosyne.Scene.V3.ControlNode _place_2;
        public Monosyne.Scene.V3.ControlNode _place_1;
        public Monosyne.Scene.V3.ControlNode _infoBtnStates;
        public Monosyne.Scene.V3.ControlNode _rewardStates;
        public Monosyne.Scene.V3.ControlNode _pedestalElement;
        public Monosyne.Scene.V3.ControlNode _mCBackground3;
        public Monosyne.Scene.V3.ControlNode _mCGlow3;
        public Monosyne.Scene.V3.ControlNode _mCBackground2;
        public Monosyne.Scene.V3.ControlNode _mCGlow2;
        public Monosyne.Scene.V3.ControlNode _mCBackground1;
        public Monosyne.Scene.V3.ControlNode _mCGlow1;
        public Monosyne.Scene.V3.Widgets.ButtonNode _infoBtn;
        public Monosyne.Scene.V3.ContainerNode _reward_2;
        public Monosyne.Scene.V3.ContainerNode _reward_1;
        public Monosyne.Scene.V3.ContainerNode _reward_3;
        public Monosyne.Scene.V3.BitmapTextNode _rewardTxt;
        public Monosyne.Scene.V3.Widgets.ButtonNode _rewardIgnoreWidget;
        public Monosyne.Scene.V3.SpriteNode _upperDefaultReward2;
        public Monosyne.Scene.V3.ContainerNode _upperDynamicRewardHolder2;
        public Monosyne.Scene.V3.SpriteNode _upperDefaultReward1;
        public Monosyne.Scene.V3.ContainerNode _upperDynamicRewardHolder1;
        public Monosyne.Scene.V3.SpriteNode _upperDefaultReward3;
        public Monosyne.Scene.V3.ContainerNode _upperDynamicRewardHolder3;
        public Monosyne.Scene.V3.BitmapTextNode _place_3clanPointsTxt;
        public Monosyne.Scene.V3.BitmapTextNode _place_2clanPointsTxt;
        public Monosyne.Scene.V3.BitmapTextNode _place_1clanPointsTxt;
        public Monosyne.Scene.V3.BitmapTextNode _place_3clanName0Txt;
        public Monosyne.Scene.V3.BitmapTextNode _place_2clanName0Txt;
        public Monosyne.Scene.V3.BitmapTextNode _place_1clanName0Txt;
        public Monosyne.Scene.V3.ControlNode _place_3myClanFrame;
        public Monosyne.Scene.V3.ControlNode _place_2myClanFrame;
        public Monosyne.Scene.V3.ControlNode _place_1myClanFrame;
        public Monosyne.Scene.V3.Widgets.ButtonNode _place_3clanBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _place_2clanBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _place_1clanBtn;
        public Monosyne.Scene.V3.ContainerNode _mCGlow3clanIconHolder;
        public Monosyne.Scene.V3.ContainerNode _mCGlow2clanIconHolder;
        public Monosyne.Scene.V3.ContainerNode _mCGlow1clanIconHolder;
        public Monosyne.Scene.V3.BitmapTextNode _reward_2coinsRewardTxt;
        public Monosyne.Scene.V3.BitmapTextNode _reward_1coinsRewardTxt;
        public Monosyne.Scene.V3.BitmapTextNode _reward_3coinsRewardTxt;
        public Monosyne.Scene.V3.SpriteNode _reward_2plusSymbol;
        public Monosyne.Scene.V3.SpriteNode _reward_1plusSymbol;
        public Monosyne.Scene.V3.SpriteNode _reward_3plusSymbol;
        public Monosyne.Scene.V3.ContainerNode _reward_2extraRewardIconInReward;
        public Monosyne.Scene.V3.ContainerNode _reward_1extraRewardIconInReward;
        public Monosyne.Scene.V3.ContainerNode _reward_3extraRewardIconInReward;
        public Monosyne.Scene.V3.ContainerNode _reward_2bottomDynamicRewardHolder;
        public Monosyne.Scene.V3.ContainerNode _reward_1bottomDynamicRewardHolder;
        public Monosyne.Scene.V3.ContainerNode _reward_3bottomDynamicRewardHolder;
        #endregion
    }
}
