/*
 * Drives the trophies popup scene. It fills a scrolling table of trophy panels grouped three per
 * row, and shows the selected trophy's state, tier, progress, timer, date and reward in a large
 * detail area. It also shows the current machine's tier, progress text and icon. Almost every
 * visual change is made by posting a named event to the state machine of a scene node found by id
 * in InitializeComponents, so event strings and ids must match the scene asset. Clicks on the
 * close button, the medals button and each panel are passed on as events for listeners. Nodes
 * placed into placeholders belong to this view and are disposed when replaced or when the view is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.EventFilter;
using SF.Common.UI.ModelView;
using BRITEVEX.Games.API.View;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.View;
using BRITEVEX.Trophies.MainPanel.Builder;
using BRITEVEX.Trophies.MainPanel.Interactor;
using BRITEVEX.Trophies.MainPanel.Model;
using BRITEVEX.Trophies.Promotions.View;
using BRITEVEX.Trophies.Reward;
using BRITEVEX.Viper.Extensions.Timer.View;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;
using ControlNode = Monosyne.Scene.V3.ControlNode;

namespace BRITEVEX.Trophies.MainPanel.View
{
    /// <summary>
    /// Popup bound to the scene asset at this path. Every id looked up in InitializeComponents has
    /// to exist in that asset under the parent used for its lookup, or that field is not found.
    /// </summary>
    [SceneResource("Trophies/MainScene/sceneTrophiesMainScreen.object")]
    public class TrophiesMainPanelView : PopupV3<Unit>, ITrophiesMainPanelView,ITrophiesAppearanceView, ITrophiesSelectorView, ITrophiesRewardView,
        ITrophiesPromoView, ITimerView, ITrophiesMachineIconView
    {
        /// <summary>
        /// Builds the scrolling table and its item binding, only from the first SetPanelsView call.
        /// </summary>
        private readonly ITrophiesScrollBuilder _scrollBuilder;
        /// <summary>
        /// Every panel view the table's item binding has created, in creation order.
        /// GetSelectedItem searches it by trophy id, and PanelViews hands out this same list, not a
        /// copy.
        /// </summary>
        private readonly List<TrophiesPanelView> _panelViews = new List<TrophiesPanelView>();
        /// <summary>
        /// Row views, each holding up to three panels, collected as the table creates them so that
        /// RefreshViews can reach every row.
        /// </summary>
        private readonly List<TrophiesPanelWrapperView> _wrapperViews = new List<TrophiesPanelWrapperView>();
        /// <summary>
        /// Turns a local date plus the twelve month names read from the scene into the text shown
        /// in the earned date node.
        /// </summary>
        private readonly ITrophiesDateFormatter _dateFormatter;
        /// <summary>
        /// Created once in the constructor and reused. SubscribeForEvents points it at the
        /// showItems event of _mainSceneAnimation and attaches ShowItems to it.
        /// </summary>
        private readonly IEventFilterSubscriber _mainSceneAnimationEventFilter;

        /// <summary>
        /// Description helpers over the expandable description areas of the big panels. The
        /// constructor creates them, and the read-only properties below expose them.
        /// </summary>
        private ITrophiesDescriptionView _availableDesc;
        private ITrophiesDescriptionView _completedDesc;
        private ITrophiesDescriptionView _lockedDesc;
        /// <summary>
        /// Set only by SetStaticIcon, so Dispose can dispose the icon's view container. It stays
        /// null when only dynamic icons have been shown.
        /// </summary>
        private IGameIconNode _gameIconNode;
        /// <summary>
        /// Null until the first SetPanelsView call builds the table. After that the same table is
        /// kept, and later calls only swap its data model.
        /// </summary>
        private TableNode _tableNode;

        /// <summary>
        /// Id pattern of the plural day labels inside the timer node. With one in place of {0} it
        /// gives timerTxt_days_one, which is one of the nodes InitializeComponents finds under
        /// _timer.
        /// </summary>
        private const string TimerPluralTemplate = "timerTxt_days_{0}";

        public ITrophiesDescriptionView LockedDesc
        {
            get { return _lockedDesc; }
        }

        public ITrophiesDescriptionView AvailableDesc
        {
            get { return _availableDesc; }
        }

        public ITrophiesDescriptionView CompletedDesc
        {
            get { return _completedDesc; }
        }

        /// <summary>
        /// The selection highlight node. ShowSelector and HideSelector switch its state, and
        /// callers can position it through this property.
        /// </summary>
        public AbstractNode SelectorNode
        {
            get { return _selectedIndication; }
        }

        public List<TrophiesPanelView> PanelViews
        {
            get { return _panelViews; }
        }

        /// <summary>
        /// Returns the first created panel whose TrophyId equals the given value. It returns null
        /// when no panel has it, for example before SetPanelsView has created any panels.
        /// </summary>
        public TrophiesPanelView GetSelectedItem(long index)
        {
            return _panelViews.FirstOrDefault(p => p.TrophyId == index);
        }

        /// <summary>
        /// Assigned once in the constructor from the timer node and TimerPluralTemplate, and
        /// read-only from outside.
        /// </summary>
        public IPluralTextResolver PluralTextResolver { get; private set; }

        /// <summary>
        /// Each event starts with an empty handler, so raising it never needs a null check, even
        /// with no listeners. PanelClicked carries the trophy id the clicked panel reports.
        /// </summary>
        public event Action<int> PanelClicked = b => { };
        public event Action CloseClicked = () => { };
        public event Action MedalsClicked = () => { };
        public event Action ShowItems = () => { };
        public event Action PurpleExpired = () => { };

        public TrophiesMainPanelView(ContainerNode node, IHierarchicContentManager contentManager, IEventFilterSubscriptionFactory eventFilterSubscriptionFactory,
            ITrophiesScrollBuilder scrollBuilder, ITrophiesDateFormatter dateFormatter, IPluralTextResolver textResolver) : base(node, contentManager)
        {
            // The constructor body reads scene fields such as _closeBtn, the description nodes and
            // _timer, so those must already be assigned when it runs; a null field makes the
            // constructor throw.
            _scrollBuilder = scrollBuilder;
            _dateFormatter = dateFormatter;
            // One subscriber for the whole life of the view. SubscribeForEvents and
            // UnsubscribeFromEvents attach and detach ShowItems on it.
            _mainSceneAnimationEventFilter = eventFilterSubscriptionFactory.Create();

            // The lambda reads CloseClicked when the click happens, not when the handler is
            // attached, so listeners added to CloseClicked or MedalsClicked at any later time
            // still receive clicks.
            _closeBtn.Clicked += () =>
            {
                CloseClicked();
            };

            _medalsBtn.Clicked += () =>
            {
                MedalsClicked();
            };

            // Available and completed trophies each get a description helper built over their own
            // expand-button state node. The locked trophy's helper is given its description text
            // node and its big panel node instead.
            _availableDesc = new TrophiesDescriptionView(_unlockedBigAnimexpandButtonStates);
            _completedDesc = new TrophiesDescriptionView(_earnedBigAnimexpandButtonStates);
            _lockedDesc = new TrophiesDescriptionView(_trophyLockedDescription, _lockedBigAnim);

            // InitFromArt receives the timer node, which holds the timerTxt_days_* label nodes,
            // together with the id pattern for them. The resolver it returns is what
            // PluralTextResolver exposes.
            PluralTextResolver = textResolver.InitFromArt(_timer, TimerPluralTemplate);
        }

        /// <summary>
        /// Attaches the delegate that ShowItems holds at this moment, not the event itself.
        /// Listeners therefore have to subscribe to ShowItems before this call if they are to run
        /// when the filter reports showItems from _mainSceneAnimation.
        /// </summary>
        public void SubscribeForEvents()
        {
            _mainSceneAnimationEventFilter.OnEvent += ShowItems;
            _mainSceneAnimationEventFilter.Subscribe("showItems", null, _mainSceneAnimation);
        }

        public void UnsubscribeFromEvents()
        {
            // Removal goes by delegate value, so it detaches what SubscribeForEvents attached only
            // while ShowItems still holds the same listeners it held then.
            _mainSceneAnimationEventFilter.OnEvent -= ShowItems;
        }

        /// <summary>
        /// With disposing true, every child in the machine icon, reward card and trophy image
        /// placeholders is removed and disposed. A static game icon also has its view container
        /// disposed. All of this happens before the base class disposes the popup; with disposing
        /// false only the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearNode(_slotsIconPlaceholder);
                ClearNode(_cardPlaceholder);
                ClearNode(_trophyImage);
                _gameIconNode?.ViewContainer.DisposeIfNotNull();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Groups the trophies three per row and gives the rows to the table as its data model;
        /// seven trophies, for example, become rows of 3, 3 and 1. The table and binding are
        /// created only on the first call, and their size comes from that call's row count. Later
        /// calls keep that table and only replace DataModel. The token goes only to the binding.
        /// </summary>
        public void SetPanelsView(IReadOnlyList<TrophiesPanelViewData> trophyModels, System.Threading.CancellationToken token)
        {
            var wrapperViewData = ChunkViewData(trophyModels, 3);
            // The table model holds plain objects, so the typed row data is copied into an object
            // list before wrapping.
            var wrapperModels = new List<object>();
            wrapperModels.AddRange(wrapperViewData);
            var models = new WrappedListModel<object>(wrapperModels);

            if (_tableNode == null)
            {
                // This counts rows, not trophies: ten trophies give four rows, of 3, 3, 3 and 1.
                var itemsCount = wrapperViewData.Count();
                // The callbacks run as the table creates or releases items. A new panel gets the
                // click handler and is added to _panelViews. A released panel has the same handler
                // removed, so it no longer raises PanelClicked. A new row is added to
                // _wrapperViews.
                var itemBinding = _scrollBuilder.CreateBinding(itemsCount, view =>
                {
                    view.Clicked += OnPanelClicked;
                    _panelViews.Add(view);
                }, view => { view.Clicked -= OnPanelClicked; }, (wrapperView) =>
                {
                    _wrapperViews.Add(wrapperView);
                }, token);

                // The table is placed into _panelPlaceholder, which the builder fills.
                _tableNode = _scrollBuilder.Build(_panelPlaceholder, itemBinding, itemsCount);
            }

            // Runs on every call, the first one included, so the table always shows the rows from
            // the latest list.
            _tableNode.DataModel = models;
        }

        /// <summary>
        /// Gives every row view the same array: the trophy indexes of all given models, in list
        /// order. Each row decides from it what to redraw. An empty list gives each row an empty
        /// array, and no rows exist before the first SetPanelsView.
        /// </summary>
        public void RefreshViews(IReadOnlyList<TrophiesPanelViewData> trophyModels)
        {
            foreach (var wrapperView in _wrapperViews)
            {
                wrapperView.RefreshView(trophyModels.Select(model => model.TrophiesIndex).ToArray());
            }
        }

        /// <summary>
        /// Splits the list into consecutive chunks of chunkSize, keeping order, and only the last
        /// chunk can be shorter. An empty input returns an empty list. With chunkSize 3 and items
        /// a, b, c, d, the first pass takes a, b, c and leaves d, and the second takes d and leaves
        /// nothing, giving [a, b, c] and [d]. chunkSize must be positive: with zero the remainder
        /// never shrinks.
        /// </summary>
        private static IReadOnlyList<TrophiesPanelWrapperViewData> ChunkViewData(
            IReadOnlyList<TrophiesPanelViewData> panelViewData, int chunkSize)
        {
            var result = new List<TrophiesPanelWrapperViewData>();

            // Works on a copy, so the caller's list is left as it was.
            var remainder = panelViewData.ToList();

            while (remainder.Count > 0)
            {
                var currentChunk = remainder.Skip(0).Take(chunkSize);
                // ToList stores a fixed list of this chunk's trophies in each row's data.
                result.Add(new TrophiesPanelWrapperViewData{Trophies = currentChunk.ToList()});
                // Builds a fresh list without the items just taken; for seven items the remainder
                // count goes 7, 4, 1, 0.
                remainder = remainder.Skip(chunkSize).ToList();
            }

            return result;
        }

        /// <summary>
        /// Sets the machine tier on two state nodes, the machine status and the icon status, then
        /// writes the progress text and the title. A status the switch does not handle posts no
        /// tier events but still updates both texts.
        /// </summary>
        public void SetMachineInfo(TrophiesStatus trophiesStatus, string machineProgress)
        {
            switch (trophiesStatus)
            {
                case TrophiesStatus.Bronze:
                    MachineStatus_Bronze();
                    IconStatus_Bronze();
                    break;
                case TrophiesStatus.Silver:
                    MachineStatus_Silver();
                    IconStatus_Silver();
                    break;
                case TrophiesStatus.Gold:
                    MachineStatus_Gold();
                    IconStatus_Gold();
                    break;
                case TrophiesStatus.None:
                    MachineStatus_Default();
                    IconStatus_Default();
                    break;
            }

            // The progress string is shown exactly as the caller formatted it.
            _trophieAmount.TextRenderer.Text = machineProgress;
            // The title is copied from one of two template text nodes in the scene: the gold one
            // for Gold only, and the empty one for every other status, None included. Localized
            // titles therefore come from the scene, not from code.
            var title = trophiesStatus == TrophiesStatus.Gold ? _titleInfo_gold.TextRenderer.Text : _titleInfo_empty.TextRenderer.Text;
            _titleInfo.TextRenderer.Text = title;
        }

        /// <summary>
        /// Posts the icon source state first, then disposes whatever the placeholder held and adds
        /// the new icon, so only one icon is shown at a time. The placeholder takes over the node,
        /// which is disposed on the next swap or on Dispose.
        /// </summary>
        public void SetMachineIcon(AbstractNode icon, bool dynamic)
        {
            if (dynamic)
                IconSource_AssetService();
            else
                IconSource_Local();

            ClearNode(_slotsIconPlaceholder);
            _slotsIconPlaceholder.AddChild(icon);
        }

        /// <summary>
        /// Removes and disposes every child of the node. The children are copied to a list first,
        /// because removing from the live collection while looping over it would change that
        /// collection under the loop. A node passed in earlier must not be used again after it has
        /// been cleared.
        /// </summary>
        private void ClearNode(ContainerNode node)
        {
            foreach (var child in node.Children.ToList())
            {
                node.RemoveChild(child, Monosyne.Components.ComponentRemoveMode.Dispose);
            }
        }

        /// <summary>
        /// The state and type must be set before the timer, because the timer shows only for an
        /// available purple trophy. The date and purple counter are always written; which one is
        /// visible is chosen in SetState.
        /// </summary>
        public void SetSelectedTrophyInfo(TrophiesPanelViewData viewData)
        {
            SetState(viewData.State, viewData.TrophiesType, viewData.Title);
            SetProgress(viewData.ProgressAmount);
            SetTimer(viewData.State,viewData.TrophiesType);
            // The timestamp is in Unix milliseconds; ConvertToTime turns it into local time and
            // month-name text.
            _date.TextRenderer.Text = ConvertToTime(viewData.LastCollectedDate);
            // Written with the current culture's integer format.
            _purpleTrophyCounter.TextRenderer.Text = viewData.CollectedCount.ToString();
        }

        /// <summary>
        /// A value means a progress-based unlock: the bar runs from 0 to 100 and the text shows the
        /// raw number, so 42.5 appears as 42.5 in a culture that uses a dot. Null switches to the
        /// unique unlock look and leaves the bar and text as they were.
        /// </summary>
        private void SetProgress(float? progress)
        {
            if (progress.HasValue)
            {
                UnlockType_Progress();
                // The value is passed as is, with the range fixed at 0 to 100.
                _progressBar.Numeric.SetValues(0, progress.Value, 100);
                _progressPercentageTxt.TextRenderer.Text = progress.Value.ToString();
            }
            else
            {
                UnlockType_Unique();
            }
        }

        /// <summary>
        /// Replaces the trophy image; the previous image node is disposed.
        /// </summary>
        public void SetDetailInfoTrophiesImage(AbstractNode image)
        {
            ClearNode(_trophyImage); 
            _trophyImage.AddChild(image);
        }

        /// <summary>
        /// Reads the value as milliseconds since midnight on 1 January 1970. The base date has
        /// unspecified kind, which ToLocalTime treats as UTC. So 86400000 becomes 2 January 1970
        /// 00:00 UTC, shifted into the device's local zone. The formatter receives the month names
        /// in January-to-December order, index 0 being January.
        /// </summary>
        private string ConvertToTime(long timestamp)
        {
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            var localDateTime = dt.AddMilliseconds(timestamp).ToLocalTime();
            // Rebuilt on every call from the month nodes' current text, so a change to the scene
            // text shows up in the next formatted date.
            var months = new[]
            {
                DateJanText, DateFebText, DateMarText, DateAprText, DateMayText, DateJunText, DateJulText, DateAugText,
                DateSepText, DateOctText, DateNovText, DateDecText
            };
            return _dateFormatter.Format(localDateTime, months);
        }

        /// <summary>
        /// Picks the big panel for the state, writes the trophy name into that panel's own name
        /// node, then sets the tier on that panel's status node. The name reaches only the panel of
        /// the given state, and the others keep their earlier text. A type outside the four handled
        /// tiers leaves that panel's tier state as it was.
        /// </summary>
        private void SetState(TrophiesState state, BRITEVEX.Trophies.Api.Model.TrophiesType type, string name)
        {
            switch (state)
            {
                case TrophiesState.Available:
                    BigTrophyStatus_UnlockedBig();
                    _unlockedBigAnimtrophyNameTxt.TextRenderer.Text = name;
                    switch (type)
                    {
                        case Api.Model.TrophiesType.Bronze:
                            TrophiesStatusUnlocked_Bronze();
                            break;
                        case Api.Model.TrophiesType.Silver:
                            TrophiesStatusUnlocked_Silver();
                            break;
                        case Api.Model.TrophiesType.Gold:
                            TrophiesStatusUnlocked_Gold();
                            break;
                        case Api.Model.TrophiesType.Purple:
                            TrophiesStatusUnlocked_Purple();
                            break;
                    }
                    break;
                case TrophiesState.NoEligible:
                    BigTrophyStatus_NoEligibility();
                    _noEligibilityBigAnimtrophyNameTxt.TextRenderer.Text = name;
                    switch (type)
                    {
                        case Api.Model.TrophiesType.Bronze:
                            TrophiesStatusnoEligibility_Bronze();
                            break;
                        case Api.Model.TrophiesType.Silver:
                            TrophiesStatusnoEligibility_Silver();
                            break;
                        case Api.Model.TrophiesType.Gold:
                            TrophiesStatusnoEligibility_Gold();
                            break;
                        case Api.Model.TrophiesType.Purple:
                            TrophiesStatusnoEligibility_Purple();
                            break;
                    }
                    break;
                case TrophiesState.Locked:
                    BigTrophyStatus_LockedBig();
                    _lockedBigAnimtrophyNameTxt.TextRenderer.Text = name;
                    switch (type)
                    {
                        case Api.Model.TrophiesType.Bronze:
                            TrophiesStatusLocked_Bronze();
                            break;
                        case Api.Model.TrophiesType.Silver:
                            TrophiesStatusLocked_Silver();
                            break;
                        case Api.Model.TrophiesType.Gold:
                            TrophiesStatusLocked_Gold();
                            break;
                        case Api.Model.TrophiesType.Purple:
                            TrophiesStatusLocked_Purple();
                            break;
                    }
                    break;
                case TrophiesState.Completed:
                    BigTrophyStatus_EarnedBig();
                    _earnedBigAnimtrophyNameTxt.TextRenderer.Text = name;
                    switch (type)
                    {
                        case Api.Model.TrophiesType.Bronze:
                            TrophiesStatus_Bronze();
                            break;
                        case Api.Model.TrophiesType.Silver:
                            TrophiesStatus_Silver();
                            break;
                        case Api.Model.TrophiesType.Gold:
                            TrophiesStatus_Gold();
                            break;
                        case Api.Model.TrophiesType.Purple:
                            TrophiesStatus_Purple();
                            break;
                    }

                    // Only completed trophies choose between the date and the purple counter.
                    // Purple shows how many were collected, and the other tiers show the last
                    // collected date. SetSelectedTrophyInfo writes both texts either way.
                    if (type == Api.Model.TrophiesType.Purple)
                        EarnedInfoStates_PurpleTrophyCounter();
                    else
                        EarnedInfoStates_Date();
                    break;
                // Any other state falls back to the locked look, without writing the name or
                // posting a tier.
                default:
                    BigTrophyStatus_LockedBig();
                    break;
            }
        }

        /// <summary>
        /// The countdown is shown only for an available purple trophy and hidden in every other case.
        /// </summary>
        private void SetTimer(TrophiesState state, Api.Model.TrophiesType type)
        {
            if (state == TrophiesState.Available && type == Api.Model.TrophiesType.Purple)
            {
                Timer_ShowTimer();
            }
            else
            {
                Timer_HideTimer();
            }
        }

        /// <summary>
        /// Passes on the id a panel reports. This one method is attached to every panel, and the
        /// release callback in SetPanelsView removes it from each one by reference.
        /// </summary>
        private void OnPanelClicked(int trophyId)
        {
            PanelClicked(trophyId);
        }

        /// <summary>
        /// Plays the show animation of the big panel that matches the state. A state outside the
        /// four cases posts nothing. CloseAnimation and HideAnimation below use the same mapping
        /// with their own event names.
        /// </summary>
        public void ShowAnimation(TrophiesState state)
        {
            switch (state)
            {
                case TrophiesState.Available:
                    UnlockedBigAnim_Show();
                    break;
                case TrophiesState.Locked:
                    LockedBigAnim_Show();
                    break;
                case TrophiesState.Completed:
                    EarnedBigAnim_Show();
                    break;
                case TrophiesState.NoEligible:
                    NoEligibilityBigAnim_Show();
                    break;
            }
        }

        /// <summary>
        /// Same state-to-panel mapping as ShowAnimation, posting closeAnim to that panel.
        /// </summary>
        public void CloseAnimation(TrophiesState state)
        {
            switch (state)
            {
                case TrophiesState.Available:
                    UnlockedBigAnim_CloseAnim();
                    break;
                case TrophiesState.Locked:
                    LockedBigAnim_CloseAnim();
                    break;
                case TrophiesState.Completed:
                    EarnedBigAnim_CloseAnim();
                    break;
                case TrophiesState.NoEligible:
                    NoEligibilityBigAnim_CloseAnim();
                    break;
            }
        }

        /// <summary>
        /// Same mapping again, posting hide to the matching panel.
        /// </summary>
        public void HideAnimation(TrophiesState state)
        {
            switch (state)
            {
                case TrophiesState.Available:
                    UnlockedBigAnim_Hide();
                    break;
                case TrophiesState.Locked:
                    LockedBigAnim_Hide();
                    break;
                case TrophiesState.Completed:
                    EarnedBigAnim_Hide();
                    break;
                case TrophiesState.NoEligible:
                    NoEligibilityBigAnim_Hide();
                    break;
            }
        }

        /// <summary>
        /// The highlight goes to its static state; SelectorNode gives access to the same node.
        /// </summary>
        public void ShowSelector()
        {
            SelectedIndication_Static();
        }

        public void HideSelector()
        {
            SelectedIndication_Hide();
        }

        /// <summary>
        /// Posts the same close event as MainSceneAnimation_Close, but through the asynchronous
        /// call, and returns a task that finishes only when PostStateMachineEventAsync does.
        /// </summary>
        public async Task CloseView()
        {
            await _mainSceneAnimation.PostStateMachineEventAsync("close");
        }

        /// <summary>
        /// The empty override replaces the base handling of the back button, so pressing back does
        /// nothing while this popup is shown.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// The invariant culture keeps the number format the same on every device: 1500.5 appears
        /// as 1500.5, never with a comma.
        /// </summary>
        public void SetRewardAmount(double count)
        {
            _additionalRewardAmount.TextRenderer.Text = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the node's Visible flag and also posts the matching show or hide state to it, so
        /// the flag and the state change together.
        /// </summary>
        public void SetRewardAmountVisible(bool visible)
        {
            _additionalRewardAmountState.Visible = visible;

            if (visible)
            {
                AdditionalRewardAmountState_Show();
            }
            else
            {
                AdditionalRewardAmountState_Hide();
            }
        }

        /// <summary>
        /// Changes only the Visible flag of the whole reward type node; its state is left as it
        /// was.
        /// </summary>
        public void SetViewVisible(bool visible)
        {
            _rewardType.Visible = visible;
        }

        /// <summary>
        /// Uses the same invariant format as SetRewardAmount, so medal counts read the same on
        /// every device.
        /// </summary>
        public void SetMedalsAmount(double count)
        {
            _medalSpinAmount.TextRenderer.Text = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ShowMedals, ShowReward and ShowMedalsWithReward each select one reward layout on the
        /// rewardType node: medal spins only, the additional reward only, or both.
        /// </summary>
        public void ShowMedals()
        {
            RewardType_MedalSpin();
        }

        public void ShowReward()
        {
            RewardType_AdditionalReward();
        }

        public void ShowMedalsWithReward()
        {
            RewardType_MedalSpinsAndCards();
        }

        /// <summary>
        /// Replaces the reward card image; the previous node in the card placeholder is disposed.
        /// </summary>
        public void AddRewardImage(AbstractNode node)
        {
            ClearNode(_cardPlaceholder);
            _cardPlaceholder.AddChild(node);
        }

        /// <summary>
        /// ShowDefaultImage and ShowCustomImage switch the additional reward between its default
        /// and card looks. The card node itself comes from AddRewardImage.
        /// </summary>
        public void ShowDefaultImage()
        {
            AdditionalRewardState_Default();
        }

        public void ShowCustomImage()
        {
            AdditionalRewardState_Cards();
        }

        /// <summary>
        /// Writes the countdown text as given. Whether the timer is visible is decided by
        /// SetSelectedTrophyInfo through the private SetTimer overload.
        /// </summary>
        public void SetTimer(string timeLeft)
        {
            _timerTxt.TextRenderer.Text = timeLeft;
        }

        /// <summary>
        /// Hides the purple indicator first, so the indicator is already hidden when PurpleExpired
        /// listeners run.
        /// </summary>
        public void PromoExpired()
        {
            SetPurpleState(false);
            PurpleExpired();
        }

        public void SetPurpleState(bool active)
        {
            // true shows the purple indicator and false hides it. PromoExpired calls this with
            // false.
            if (active)
            {
                PurpleTrophyIconIndication_Show();
            }
            else
            {
                PurpleTrophyIconIndication_Hide();
            }
        }

        /// <summary>
        /// A dynamic icon is not kept in _gameIconNode. It lives only in the placeholder and is
        /// disposed together with it.
        /// </summary>
        public void SetDynamicIcon(AbstractNode icon)
        {
            SetMachineIcon(icon, true);
        }

        public void SetStaticIcon(IGameIconNode icon)
        {
            // Stored so Dispose can reach its view container. The node placed in the placeholder
            // is the one that GetIconNode returns.
            _gameIconNode = icon;
            SetMachineIcon(_gameIconNode.View.GetIconNode(), false);
        }

            #region State machine events

            /// <summary>
            /// Each method in this region posts one named event to the state machine of one scene
            /// node. The event names must match the events defined for that node in the scene
            /// asset.
            /// </summary>
            public void MainSceneAnimation_Open()
            {
                _mainSceneAnimation.PostStateMachineEvent("open");
            }

            public void MainSceneAnimation_Close()
            {
                _mainSceneAnimation.PostStateMachineEvent("close");
            }

            /// <summary>
            /// Selects which of the four big trophy panels is active. SetState posts one of these
            /// before setting the name and tier.
            /// </summary>
            public void BigTrophyStatus_UnlockedBig()
            {
                _bigTrophyStatus.PostStateMachineEvent("unlockedBig");
            }

            public void BigTrophyStatus_NoEligibility()
            {
                _bigTrophyStatus.PostStateMachineEvent("noEligibility");
            }

            public void BigTrophyStatus_LockedBig()
            {
                _bigTrophyStatus.PostStateMachineEvent("lockedBig");
            }

            public void BigTrophyStatus_EarnedBig()
            {
                _bigTrophyStatus.PostStateMachineEvent("earnedBig");
            }

            /// <summary>
            /// Show, hide and close animations of the available trophy panel, reached through
            /// ShowAnimation, HideAnimation and CloseAnimation.
            /// </summary>
            public void UnlockedBigAnim_Hide()
            {
                _unlockedBigAnim.PostStateMachineEvent("hide");
            }

            public void UnlockedBigAnim_Show()
            {
                _unlockedBigAnim.PostStateMachineEvent("show");
            }

            public void UnlockedBigAnim_CloseAnim()
            {
                _unlockedBigAnim.PostStateMachineEvent("closeAnim");
            }

            /// <summary>
            /// States of the expand area in the available panel. The completed panel has the same
            /// set of events on its own node further down.
            /// </summary>
            public void UnlockedBigAnimexpandButtonStates_Static()
            {
                _unlockedBigAnimexpandButtonStates.PostStateMachineEvent("static");
            }

            public void UnlockedBigAnimexpandButtonStates_StaticClose()
            {
                _unlockedBigAnimexpandButtonStates.PostStateMachineEvent("staticClose");
            }

            public void UnlockedBigAnimexpandButtonStates_StaticOpen()
            {
                _unlockedBigAnimexpandButtonStates.PostStateMachineEvent("staticOpen");
            }

            public void UnlockedBigAnimexpandButtonStates_OpenExpAnim()
            {
                _unlockedBigAnimexpandButtonStates.PostStateMachineEvent("openExpAnim");
            }

            public void UnlockedBigAnimexpandButtonStates_CloseExpAnim()
            {
                _unlockedBigAnimexpandButtonStates.PostStateMachineEvent("closeExpAnim");
            }

            /// <summary>
            /// Description layouts inside the available panel's expand area. textFotExpand must
            /// stay spelled as it is, because it has to match the event name in the scene.
            /// </summary>
            public void UnlockedBigAnimexpandButtonStatesdescriptionType_TextFotExpand()
            {
                _unlockedBigAnimexpandButtonStatesdescriptionType.PostStateMachineEvent("textFotExpand");
            }

            public void UnlockedBigAnimexpandButtonStatesdescriptionType_Text()
            {
                _unlockedBigAnimexpandButtonStatesdescriptionType.PostStateMachineEvent("text");
            }

            public void UnlockedBigAnimexpandButtonStatesdescriptionType_ImageHolder()
            {
                _unlockedBigAnimexpandButtonStatesdescriptionType.PostStateMachineEvent("imageHolder");
            }

            /// <summary>
            /// Both expand-area buttons use the same up event but are separate nodes in the
            /// available panel.
            /// </summary>
            public void UnlockedBigAnimexpandButtonStatesexpandBtn_Up()
            {
                _unlockedBigAnimexpandButtonStatesexpandBtn.PostStateMachineEvent("up");
            }

            public void UnlockedBigAnimexpandButtonStatesshrinkBtn_Up()
            {
                _unlockedBigAnimexpandButtonStatesshrinkBtn.PostStateMachineEvent("up");
            }

            /// <summary>
            /// Reward animation events on the node that holds the reward type inside the available
            /// panel.
            /// </summary>
            public void RewardAnim_Hide()
            {
                _rewardAnim.PostStateMachineEvent("hide");
            }

            public void RewardAnim_ShowAnim()
            {
                _rewardAnim.PostStateMachineEvent("showAnim");
            }

            public void RewardAnim_HideAnim()
            {
                _rewardAnim.PostStateMachineEvent("hideAnim");
            }

            public void RewardAnim_HideAnimFast()
            {
                _rewardAnim.PostStateMachineEvent("hideAnimFast");
            }

            public void RewardAnim_Static()
            {
                _rewardAnim.PostStateMachineEvent("static");
            }

            /// <summary>
            /// Reward layouts on the rewardType node. ShowMedals, ShowMedalsWithReward and
            /// ShowReward call the first three.
            /// </summary>
            public void RewardType_MedalSpin()
            {
                _rewardType.PostStateMachineEvent("medalSpin");
            }

            public void RewardType_MedalSpinsAndCards()
            {
                _rewardType.PostStateMachineEvent("medalSpinsAndCards");
            }

            public void RewardType_AdditionalReward()
            {
                _rewardType.PostStateMachineEvent("additionalReward");
            }

            public void RewardType_Coins()
            {
                _rewardType.PostStateMachineEvent("coins");
            }

            /// <summary>
            /// Default or card look of the additional reward, through ShowDefaultImage and
            /// ShowCustomImage.
            /// </summary>
            public void AdditionalRewardState_Default()
            {
                _additionalRewardState.PostStateMachineEvent("default");
            }

            public void AdditionalRewardState_Cards()
            {
                _additionalRewardState.PostStateMachineEvent("cards");
            }

            /// <summary>
            /// SetRewardAmountVisible posts these alongside the node's Visible flag.
            /// </summary>
            public void AdditionalRewardAmountState_Hide()
            {
                _additionalRewardAmountState.PostStateMachineEvent("hide");
            }

            public void AdditionalRewardAmountState_Show()
            {
                _additionalRewardAmountState.PostStateMachineEvent("show");
            }

            /// <summary>
            /// Tier looks of the available panel. SetState picks one after
            /// BigTrophyStatus_UnlockedBig.
            /// </summary>
            public void TrophiesStatusUnlocked_Bronze()
            {
                _trophiesStatusUnlocked.PostStateMachineEvent("bronze");
            }

            public void TrophiesStatusUnlocked_Silver()
            {
                _trophiesStatusUnlocked.PostStateMachineEvent("silver");
            }

            public void TrophiesStatusUnlocked_Gold()
            {
                _trophiesStatusUnlocked.PostStateMachineEvent("gold");
            }

            public void TrophiesStatusUnlocked_Purple()
            {
                _trophiesStatusUnlocked.PostStateMachineEvent("purple");
            }

            /// <summary>
            /// Called from SetProgress: progress when a value is given, unique when it is null.
            /// </summary>
            public void UnlockType_Progress()
            {
                _unlockType.PostStateMachineEvent("progress");
            }

            public void UnlockType_Unique()
            {
                _unlockType.PostStateMachineEvent("unique");
            }

            /// <summary>
            /// Called from SetTimer(state, type); showTimer is posted only for an available purple
            /// trophy.
            /// </summary>
            public void Timer_HideTimer()
            {
                _timer.PostStateMachineEvent("hideTimer");
            }

            public void Timer_ShowTimer()
            {
                _timer.PostStateMachineEvent("showTimer");
            }

            /// <summary>
            /// Show, hide and close animations of the no-eligibility panel, mapped from
            /// TrophiesState.NoEligible.
            /// </summary>
            public void NoEligibilityBigAnim_Hide()
            {
                _noEligibilityBigAnim.PostStateMachineEvent("hide");
            }

            public void NoEligibilityBigAnim_Show()
            {
                _noEligibilityBigAnim.PostStateMachineEvent("show");
            }

            public void NoEligibilityBigAnim_CloseAnim()
            {
                _noEligibilityBigAnim.PostStateMachineEvent("closeAnim");
            }

            /// <summary>
            /// Tier looks of the no-eligibility panel, chosen in SetState after
            /// BigTrophyStatus_NoEligibility.
            /// </summary>
            public void TrophiesStatusnoEligibility_Bronze()
            {
                _trophiesStatusnoEligibility.PostStateMachineEvent("bronze");
            }

            public void TrophiesStatusnoEligibility_Silver()
            {
                _trophiesStatusnoEligibility.PostStateMachineEvent("silver");
            }

            public void TrophiesStatusnoEligibility_Gold()
            {
                _trophiesStatusnoEligibility.PostStateMachineEvent("gold");
            }

            public void TrophiesStatusnoEligibility_Purple()
            {
                _trophiesStatusnoEligibility.PostStateMachineEvent("purple");
            }

            /// <summary>
            /// Show, hide and close animations of the locked panel.
            /// </summary>
            public void LockedBigAnim_Hide()
            {
                _lockedBigAnim.PostStateMachineEvent("hide");
            }

            public void LockedBigAnim_Show()
            {
                _lockedBigAnim.PostStateMachineEvent("show");
            }

            public void LockedBigAnim_CloseAnim()
            {
                _lockedBigAnim.PostStateMachineEvent("closeAnim");
            }

            /// <summary>
            /// Tier looks of the locked panel, chosen in SetState after BigTrophyStatus_LockedBig.
            /// </summary>
            public void TrophiesStatusLocked_Bronze()
            {
                _trophiesStatusLocked.PostStateMachineEvent("bronze");
            }

            public void TrophiesStatusLocked_Silver()
            {
                _trophiesStatusLocked.PostStateMachineEvent("silver");
            }

            public void TrophiesStatusLocked_Gold()
            {
                _trophiesStatusLocked.PostStateMachineEvent("gold");
            }

            public void TrophiesStatusLocked_Purple()
            {
                _trophiesStatusLocked.PostStateMachineEvent("purple");
            }

            /// <summary>
            /// Show, hide and close animations of the completed panel, mapped from
            /// TrophiesState.Completed.
            /// </summary>
            public void EarnedBigAnim_Hide()
            {
                _earnedBigAnim.PostStateMachineEvent("hide");
            }

            public void EarnedBigAnim_Show()
            {
                _earnedBigAnim.PostStateMachineEvent("show");
            }

            public void EarnedBigAnim_CloseAnim()
            {
                _earnedBigAnim.PostStateMachineEvent("closeAnim");
            }

            /// <summary>
            /// States of the completed panel's expand area, mirroring the available panel's set on
            /// a separate node.
            /// </summary>
            public void EarnedBigAnimexpandButtonStates_Static()
            {
                _earnedBigAnimexpandButtonStates.PostStateMachineEvent("static");
            }

            public void EarnedBigAnimexpandButtonStates_StaticClose()
            {
                _earnedBigAnimexpandButtonStates.PostStateMachineEvent("staticClose");
            }

            public void EarnedBigAnimexpandButtonStates_StaticOpen()
            {
                _earnedBigAnimexpandButtonStates.PostStateMachineEvent("staticOpen");
            }

            public void EarnedBigAnimexpandButtonStates_OpenExpAnim()
            {
                _earnedBigAnimexpandButtonStates.PostStateMachineEvent("openExpAnim");
            }

            public void EarnedBigAnimexpandButtonStates_CloseExpAnim()
            {
                _earnedBigAnimexpandButtonStates.PostStateMachineEvent("closeExpAnim");
            }

            /// <summary>
            /// Description layouts of the completed panel's expand area, with the same event names
            /// as the available panel's.
            /// </summary>
            public void EarnedBigAnimexpandButtonStatesdescriptionType_TextFotExpand()
            {
                _earnedBigAnimexpandButtonStatesdescriptionType.PostStateMachineEvent("textFotExpand");
            }

            public void EarnedBigAnimexpandButtonStatesdescriptionType_Text()
            {
                _earnedBigAnimexpandButtonStatesdescriptionType.PostStateMachineEvent("text");
            }

            public void EarnedBigAnimexpandButtonStatesdescriptionType_ImageHolder()
            {
                _earnedBigAnimexpandButtonStatesdescriptionType.PostStateMachineEvent("imageHolder");
            }

            public void EarnedBigAnimexpandButtonStatesexpandBtn_Up()
            {
                _earnedBigAnimexpandButtonStatesexpandBtn.PostStateMachineEvent("up");
            }

            public void EarnedBigAnimexpandButtonStatesshrinkBtn_Up()
            {
                _earnedBigAnimexpandButtonStatesshrinkBtn.PostStateMachineEvent("up");
            }

            /// <summary>
            /// Animation events of the date area inside the completed panel.
            /// </summary>
            public void DateAnim_Hide()
            {
                _dateAnim.PostStateMachineEvent("hide");
            }

            public void DateAnim_ShowAnim()
            {
                _dateAnim.PostStateMachineEvent("showAnim");
            }

            public void DateAnim_HideAnim()
            {
                _dateAnim.PostStateMachineEvent("hideAnim");
            }

            public void DateAnim_HideAnimFast()
            {
                _dateAnim.PostStateMachineEvent("hideAnimFast");
            }

            public void DateAnim_Static()
            {
                _dateAnim.PostStateMachineEvent("static");
            }

            /// <summary>
            /// EarnedInfoStates picks between the last collected date and the purple counter. Only
            /// the Completed branch of SetState posts these.
            /// </summary>
            public void EarnedInfoStates_Date()
            {
                _earnedInfoStates.PostStateMachineEvent("date");
            }

            public void EarnedInfoStates_PurpleTrophyCounter()
            {
                _earnedInfoStates.PostStateMachineEvent("purpleTrophyCounter");
            }

            /// <summary>
            /// Tier looks of the completed panel, chosen in SetState after
            /// BigTrophyStatus_EarnedBig.
            /// </summary>
            public void TrophiesStatus_Bronze()
            {
                _trophiesStatus.PostStateMachineEvent("bronze");
            }

            public void TrophiesStatus_Silver()
            {
                _trophiesStatus.PostStateMachineEvent("silver");
            }

            public void TrophiesStatus_Gold()
            {
                _trophiesStatus.PostStateMachineEvent("gold");
            }

            public void TrophiesStatus_Purple()
            {
                _trophiesStatus.PostStateMachineEvent("purple");
            }

            /// <summary>
            /// Selector highlight states, used by HideSelector and ShowSelector.
            /// </summary>
            public void SelectedIndication_Hide()
            {
                _selectedIndication.PostStateMachineEvent("hide");
            }

            public void SelectedIndication_Static()
            {
                _selectedIndication.PostStateMachineEvent("static");
            }

            /// <summary>
            /// Machine tier look, posted by SetMachineInfo. The node has a purple state, but
            /// SetMachineInfo posts only default, bronze, silver and gold.
            /// </summary>
            public void MachineStatus_Default()
            {
                _machineStatus.PostStateMachineEvent("default");
            }

            public void MachineStatus_Bronze()
            {
                _machineStatus.PostStateMachineEvent("bronze");
            }

            public void MachineStatus_Silver()
            {
                _machineStatus.PostStateMachineEvent("silver");
            }

            public void MachineStatus_Gold()
            {
                _machineStatus.PostStateMachineEvent("gold");
            }

            public void MachineStatus_Purple()
            {
                _machineStatus.PostStateMachineEvent("purple");
            }

            /// <summary>
            /// States of the medals button, whose clicks raise MedalsClicked.
            /// </summary>
            public void MedalsBtn_Up()
            {
                _medalsBtn.PostStateMachineEvent("up");
            }

            public void MedalsBtn_Dis()
            {
                _medalsBtn.PostStateMachineEvent("dis");
            }

            /// <summary>
            /// Purple indicator states, driven by SetPurpleState.
            /// </summary>
            public void PurpleTrophyIconIndication_Hide()
            {
                _purpleTrophyIconIndication.PostStateMachineEvent("hide");
            }

            public void PurpleTrophyIconIndication_Show()
            {
                _purpleTrophyIconIndication.PostStateMachineEvent("show");
            }

            /// <summary>
            /// Tier frame of the machine icon, posted together with MachineStatus in
            /// SetMachineInfo.
            /// </summary>
            public void IconStatus_Default()
            {
                _iconStatus.PostStateMachineEvent("default");
            }

            public void IconStatus_Bronze()
            {
                _iconStatus.PostStateMachineEvent("bronze");
            }

            public void IconStatus_Silver()
            {
                _iconStatus.PostStateMachineEvent("silver");
            }

            public void IconStatus_Gold()
            {
                _iconStatus.PostStateMachineEvent("gold");
            }

            /// <summary>
            /// Source look of the machine icon, posted by SetMachineIcon: assetService for dynamic
            /// icons, local for static ones.
            /// </summary>
            public void IconSource_AssetService()
            {
                _iconSource.PostStateMachineEvent("assetService");
            }

            public void IconSource_Local()
            {
                _iconSource.PostStateMachineEvent("local");
            }

            /// <summary>
            /// States of the close button, whose clicks raise CloseClicked.
            /// </summary>
            public void CloseBtn_NoSoundHover()
            {
                _closeBtn.PostStateMachineEvent("noSoundHover");
            }

            public void CloseBtn_YesSoundHover()
            {
                _closeBtn.PostStateMachineEvent("yesSoundHover");
            }

            public void CloseBtn_Up()
            {
                _closeBtn.PostStateMachineEvent("up");
            }

            public void CloseBtn_Dis()
            {
                _closeBtn.PostStateMachineEvent("dis");
            }

            public void CloseBtn_Hidden()
            {
                _closeBtn.PostStateMachineEvent("hidden");
            }
        #endregion
            /// <summary>
            /// Finds every scene node by id. The search starts at the root _sceneObject, and each
            /// child is searched under a parent assigned earlier, so a parent's line must stay
            /// above those of its children. Ids such as expandButtonStates, trophyNameTxt and desc
            /// appear under several panels, and the parent used for the search decides which node
            /// is found. base.InitializeComponents runs only once all fields are set.
            /// </summary>
            protected override void InitializeComponents()
            {
                _mainSceneAnimation = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("mainSceneAnimation");
                _bigTrophyStatus = _mainSceneAnimation.FindById<Monosyne.Scene.V3.ControlNode>("bigTrophyStatus");
                _selectedIndication = _mainSceneAnimation.FindById<Monosyne.Scene.V3.ControlNode>("selectedIndication");
                _panelPlaceholder = _mainSceneAnimation.FindById<Monosyne.Scene.V3.Layout.LayoutGroupNode>("panelPlaceholder");
                _machineStatus = _mainSceneAnimation.FindById<Monosyne.Scene.V3.ControlNode>("MachineStatus");
                _medalsBtn = _mainSceneAnimation.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("MedalsBtn");
                _titleInfo = _mainSceneAnimation.FindById<Monosyne.Scene.V3.BitmapTextNode>("titleInfo");
                _titleInfo_empty = _mainSceneAnimation.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("titleInfo_empty");
                _titleInfo_gold = _mainSceneAnimation.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("titleInfo_gold");
                _trophieAmount = _mainSceneAnimation.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophieAmount");
                _purpleTrophyIconIndication = _mainSceneAnimation.FindById<Monosyne.Scene.V3.ControlNode>("purpleTrophyIconIndication");
                _iconStatus = _mainSceneAnimation.FindById<Monosyne.Scene.V3.ControlNode>("iconStatus");
                _iconSource = _mainSceneAnimation.FindById<Monosyne.Scene.V3.ControlNode>("iconSource");
                _closeBtn = _mainSceneAnimation.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn");
                _unlockedBigAnim = _bigTrophyStatus.FindById<Monosyne.Scene.V3.ControlNode>("unlockedBigAnim");
                _noEligibilityBigAnim = _bigTrophyStatus.FindById<Monosyne.Scene.V3.ControlNode>("noEligibilityBigAnim");
                _lockedBigAnim = _bigTrophyStatus.FindById<Monosyne.Scene.V3.ControlNode>("lockedBigAnim");
                _earnedBigAnim = _bigTrophyStatus.FindById<Monosyne.Scene.V3.ControlNode>("earnedBigAnim");
                // The icon placeholder is searched under _iconSource rather than the root, so it
                // sits inside the node whose source state SetMachineIcon changes.
                _slotsIconPlaceholder = _iconSource.FindById<Monosyne.Scene.V3.ContainerNode>("slotsIconPlaceholder");
                _rewardAnim = _unlockedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("rewardAnim");
                _trophiesStatusUnlocked = _unlockedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("trophiesStatusUnlocked");
                _unlockType = _unlockedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("unlockType");
                _timer = _unlockedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("timer");
                _trophynoEligibilityDescription = _noEligibilityBigAnim.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophynoEligibilityDescription");
                _trophiesStatusnoEligibility = _noEligibilityBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("trophiesStatusnoEligibility");
                _trophyLockedDescription = _lockedBigAnim.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyLockedDescription");
                _desc = _lockedBigAnim.FindById<Monosyne.Scene.V3.ContainerNode>("desc");
                _trophiesStatusLocked = _lockedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("trophiesStatusLocked");
                _dateAnim = _earnedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("dateAnim");
                _trophyImage = _earnedBigAnim.FindById<Monosyne.Scene.V3.ContainerNode>("TrophyImage");
                _trophiesStatus = _earnedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("trophiesStatus");
                // The same id exists under the available and completed panels; the parent of the
                // search decides which copy each field gets.
                _unlockedBigAnimexpandButtonStates = _unlockedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("expandButtonStates");
                _earnedBigAnimexpandButtonStates = _earnedBigAnim.FindById<Monosyne.Scene.V3.ControlNode>("expandButtonStates");
                // Each panel has its own trophyNameTxt node, and SetState writes only the one
                // belonging to the current state.
                _unlockedBigAnimtrophyNameTxt = _unlockedBigAnim.FindById<Monosyne.Scene.V3.BitmapTextNode>("trophyNameTxt");
                _noEligibilityBigAnimtrophyNameTxt = _noEligibilityBigAnim.FindById<Monosyne.Scene.V3.BitmapTextNode>("trophyNameTxt");
                _lockedBigAnimtrophyNameTxt = _lockedBigAnim.FindById<Monosyne.Scene.V3.BitmapTextNode>("trophyNameTxt");
                _earnedBigAnimtrophyNameTxt = _earnedBigAnim.FindById<Monosyne.Scene.V3.BitmapTextNode>("trophyNameTxt");
                _rewardType = _rewardAnim.FindById<Monosyne.Scene.V3.ControlNode>("rewardType");
                _rewardTxt = _rewardAnim.FindById<Monosyne.Scene.V3.BitmapTextNode>("rewardTxt");
                _progressBar = _unlockType.FindById<Monosyne.Scene.V3.Widgets.ProgressBarNode>("ProgressBar");
                _progressPercentageTxt = _unlockType.FindById<Monosyne.Scene.V3.BitmapTextNode>("progressPercentageTxt");
                _timerTxt = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("timerTxt");
                // Plural day labels whose ids follow TimerPluralTemplate, all found under the
                // timer node.
                _timerTxt_days_one = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("timerTxt_days_one");
                _timerTxt_days_other = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("timerTxt_days_other");
                _timerTxt_days_many = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("timerTxt_days_many");
                _timerTxt_days_few = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("timerTxt_days_few");
                _timerTxt_days_two = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("timerTxt_days_two");
                _timerTxt_days_zero = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("timerTxt_days_zero");
                _trophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK = _desc.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK");
                _trophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK = _desc.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK");
                _earnedInfoStates = _dateAnim.FindById<Monosyne.Scene.V3.ControlNode>("EarnedInfoStates");
                _unlockedBigAnimexpandButtonStatesdescriptionType = _unlockedBigAnimexpandButtonStates.FindById<Monosyne.Scene.V3.ControlNode>("descriptionType");
                _earnedBigAnimexpandButtonStatesdescriptionType = _earnedBigAnimexpandButtonStates.FindById<Monosyne.Scene.V3.ControlNode>("descriptionType");
                _unlockedBigAnimexpandButtonStatesexpandBtn = _unlockedBigAnimexpandButtonStates.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("expandBtn");
                _earnedBigAnimexpandButtonStatesexpandBtn = _earnedBigAnimexpandButtonStates.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("expandBtn");
                _unlockedBigAnimexpandButtonStatesshrinkBtn = _unlockedBigAnimexpandButtonStates.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("shrinkBtn");
                _earnedBigAnimexpandButtonStatesshrinkBtn = _earnedBigAnimexpandButtonStates.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("shrinkBtn");
                _medalSpinAmount = _rewardType.FindById<Monosyne.Scene.V3.BitmapTextNode>("medalSpinAmount");
                _additionalRewardState = _rewardType.FindById<Monosyne.Scene.V3.ControlNode>("additionalRewardState");
                _rewardSpinMaster = _rewardType.FindById<Monosyne.Scene.V3.BitmapTextNode>("RewardSpinMaster");
                // The date and purple counter text nodes both sit under EarnedInfoStates, which
                // chooses which of them is shown.
                _date = _earnedInfoStates.FindById<Monosyne.Scene.V3.BitmapTextNode>("date");
                _texts = _earnedInfoStates.FindById<Monosyne.Scene.V3.ContainerNode>("texts");
                _purpleTrophyCounter = _earnedInfoStates.FindById<Monosyne.Scene.V3.BitmapTextNode>("purpleTrophyCounter");
                _unlockedBigAnimexpandButtonStatesdescriptionTypetrophyDescriptionForExpand = _unlockedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescriptionForExpand");
                _earnedBigAnimexpandButtonStatesdescriptionTypetrophyDescriptionForExpand = _earnedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescriptionForExpand");
                _unlockedBigAnimexpandButtonStatesdescriptionTypetrophyDescription = _unlockedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription");
                _earnedBigAnimexpandButtonStatesdescriptionTypetrophyDescription = _earnedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription");
                _unlockedBigAnimexpandButtonStatesdescriptionTypedesc = _unlockedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.ContainerNode>("desc");
                _earnedBigAnimexpandButtonStatesdescriptionTypedesc = _earnedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.ContainerNode>("desc");
                _unlockedBigAnimexpandButtonStatesdescriptionTypedescriptionPlaceholder = _unlockedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.ContainerNode>("descriptionPlaceholder");
                _earnedBigAnimexpandButtonStatesdescriptionTypedescriptionPlaceholder = _earnedBigAnimexpandButtonStatesdescriptionType.FindById<Monosyne.Scene.V3.ContainerNode>("descriptionPlaceholder");
                _additionalRewardAmountState = _additionalRewardState.FindById<Monosyne.Scene.V3.ControlNode>("additionalRewardAmountState");
                _cardPlaceholder = _additionalRewardState.FindById<Monosyne.Scene.V3.ContainerNode>("cardPlaceholder");
                // Month name nodes under texts. The Date*Text properties read them, and
                // ConvertToTime passes their text to the formatter.
                _date_Jan = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Jan");
                _date_Feb = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Feb");
                _date_Mar = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Mar");
                _date_Apr = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Apr");
                _date_May = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_May");
                _date_Jun = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Jun");
                _date_Jul = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Jul");
                _date_Aug = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Aug");
                _date_Sep = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Sep");
                _date_Oct = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Oct");
                _date_Nov = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Nov");
                _date_Dec = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("date_Dec");
                _unlockedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK = _unlockedBigAnimexpandButtonStatesdescriptionTypedesc.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK");
                _earnedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK = _earnedBigAnimexpandButtonStatesdescriptionTypedesc.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK");
                _unlockedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK = _unlockedBigAnimexpandButtonStatesdescriptionTypedesc.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK");
                _earnedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK = _earnedBigAnimexpandButtonStatesdescriptionTypedesc.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("trophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK");
                _additionalRewardAmount = _additionalRewardAmountState.FindById<Monosyne.Scene.V3.BitmapTextNode>("additionalRewardAmount");
                base.InitializeComponents();
            }

            /// <summary>
            /// Scene nodes assigned only in InitializeComponents; each stays null until it runs.
            /// </summary>
            public MultilineBitmapTextNode _trophynoEligibilityDescription;
            public ContainerNode _slotsIconPlaceholder;
            public ContainerNode _trophyImage;
            /// <summary>
            /// Template texts: SetMachineInfo copies one of these two into _titleInfo depending on
            /// the machine status.
            /// </summary>
            public MultilineBitmapTextNode _titleInfo_empty;
            public MultilineBitmapTextNode _titleInfo_gold;
            public BitmapTextNode _unlockedBigAnimtrophyNameTxt;
            public BitmapTextNode _noEligibilityBigAnimtrophyNameTxt;
            public BitmapTextNode _lockedBigAnimtrophyNameTxt;
            public BitmapTextNode _earnedBigAnimtrophyNameTxt;
            public MultilineBitmapTextNode _trophyLockedDescription;
            public MultilineBitmapTextNode _trophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK;
            public MultilineBitmapTextNode _trophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK;
            public MultilineBitmapTextNode _unlockedBigAnimexpandButtonStatesdescriptionTypetrophyDescriptionForExpand;
            public MultilineBitmapTextNode _earnedBigAnimexpandButtonStatesdescriptionTypetrophyDescriptionForExpand;
            public MultilineBitmapTextNode _unlockedBigAnimexpandButtonStatesdescriptionTypetrophyDescription;
            public MultilineBitmapTextNode _earnedBigAnimexpandButtonStatesdescriptionTypetrophyDescription;
            public MultilineBitmapTextNode _unlockedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK;
            public MultilineBitmapTextNode _earnedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK;
            public MultilineBitmapTextNode _unlockedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK;
            public MultilineBitmapTextNode _earnedBigAnimexpandButtonStatesdescriptionTypedesctrophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK;
            public BitmapTextNode _medalSpinAmount;
            public BitmapTextNode _rewardSpinMaster;
            public BitmapTextNode _date;
            public ContainerNode _texts;
            public BitmapTextNode _purpleTrophyCounter;
            public ContainerNode _unlockedBigAnimexpandButtonStatesdescriptionTypedesc;
            public ContainerNode _earnedBigAnimexpandButtonStatesdescriptionTypedesc;
            public ContainerNode _unlockedBigAnimexpandButtonStatesdescriptionTypedescriptionPlaceholder;
            public ContainerNode _earnedBigAnimexpandButtonStatesdescriptionTypedescriptionPlaceholder;
            public ContainerNode _cardPlaceholder;
            public BitmapTextNode _additionalRewardAmount;
            /// <summary>
            /// Month name nodes whose displayed text supplies localized month names for the earned
            /// date.
            /// </summary>
            public BitmapTextNode _date_Jan;
            public BitmapTextNode _date_Feb;
            public BitmapTextNode _date_Mar;
            public BitmapTextNode _date_Apr;
            public BitmapTextNode _date_May;
            public BitmapTextNode _date_Jun;
            public BitmapTextNode _date_Jul;
            public BitmapTextNode _date_Aug;
            public BitmapTextNode _date_Sep;
            public BitmapTextNode _date_Oct;
            public BitmapTextNode _date_Nov;
            public BitmapTextNode _date_Dec;
            public ControlNode _unlockedBigAnimexpandButtonStates;
            public ControlNode _earnedBigAnimexpandButtonStates;
            public ControlNode _rewardType;
            public ControlNode _additionalRewardAmountState;
            public ControlNode _unlockType;
            public ControlNode _timer;
            public ControlNode _earnedInfoStates;
            public ControlNode _unlockedBigAnimexpandButtonStatesdescriptionType;
            public ControlNode _earnedBigAnimexpandButtonStatesdescriptionType;
            public ControlNode _additionalRewardState;
            public ControlNode _iconSource;
            public ControlNode _dateAnim;
            public MultilineBitmapTextNode _trophieAmount;
            public BitmapTextNode _titleInfo;
            public BitmapTextNode _timerTxt;
            /// <summary>
            /// Plural variants of the day label that the resolver in PluralTextResolver was set up
            /// with.
            /// </summary>
            public BitmapTextNode _timerTxt_days_one;
            public BitmapTextNode _timerTxt_days_other;
            public BitmapTextNode _timerTxt_days_many;
            public BitmapTextNode _timerTxt_days_few;
            public BitmapTextNode _timerTxt_days_two;
            public BitmapTextNode _timerTxt_days_zero;
            public ControlNode _machineStatus;
            public ButtonNode _medalsBtn;
            public BitmapTextNode _rewardTxt;
            public BitmapTextNode _progressPercentageTxt;
            public ButtonNode _closeBtn;
            public ControlNode _purpleTrophyIconIndication;
            public ControlNode _iconStatus;
            public ControlNode _mainSceneAnimation;
            public ControlNode _bigTrophyStatus;
            public ControlNode _unlockedBigAnim;
            public ControlNode _noEligibilityBigAnim;
            public ControlNode _lockedBigAnim;
            public ControlNode _earnedBigAnim;
            public ControlNode _rewardAnim;
            public ControlNode _trophiesStatusUnlocked;
            public ControlNode _trophiesStatusnoEligibility;
            public ControlNode _trophiesStatusLocked;
            public ControlNode _trophiesStatus;
            /// <summary>
            /// Layout group the scroll builder fills with the trophy table.
            /// </summary>
            public LayoutGroupNode _panelPlaceholder;
            public ContainerNode _desc;
            public ProgressBarNode _progressBar;
            public ButtonNode _unlockedBigAnimexpandButtonStatesexpandBtn;
            public ButtonNode _earnedBigAnimexpandButtonStatesexpandBtn;
            public ButtonNode _unlockedBigAnimexpandButtonStatesshrinkBtn;
            public ButtonNode _earnedBigAnimexpandButtonStatesshrinkBtn;
            public ControlNode _selectedIndication;
            /// <summary>
            /// Returns the text the January node currently shows, so month names come from the
            /// scene's localized text rather than from code. The other eleven properties do the
            /// same for their months.
            /// </summary>
            public string DateJanText
            {
                get { return _date_Jan.GetVisualText(); }
            }

            public string DateFebText
            {
                get { return _date_Feb.GetVisualText(); }
            }

            public string DateMarText
            {
                get { return _date_Mar.GetVisualText(); }
            }

            public string DateAprText
            {
                get { return _date_Apr.GetVisualText(); }
            }

            public string DateMayText
            {
                get { return _date_May.GetVisualText(); }
            }

            public string DateJunText
            {
                get { return _date_Jun.GetVisualText(); }
            }

            public string DateJulText
            {
                get { return _date_Jul.GetVisualText(); }
            }

            public string DateAugText
            {
                get { return _date_Aug.GetVisualText(); }
            }

            public string DateSepText
            {
                get { return _date_Sep.GetVisualText(); }
            }

            public string DateOctText
            {
                get { return _date_Oct.GetVisualText(); }
            }

            public string DateNovText
            {
                get { return _date_Nov.GetVisualText(); }
            }

            public string DateDecText
            {
            get { return _date_Dec.GetVisualText(); }
            }
    }
}
