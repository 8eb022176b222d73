/*
 * Shows a mission or chapter completion popup that counts up a coin reward, lays out extra prize
 * icons in a row, and runs a balance indication animation when the player collects. The
 * constructor wires both buttons and a "StartCoinsAnimation" event filter. SetData then sets the
 * caption, schedules the coin count-up, credits the balance silently and arranges the prize nodes.
 * Collect, close and the back button all go through ShowAnim, which waits on
 * BalanceIndicationAnimator. CloseWithResult fades the scene out and closes the popup with
 * Unit.Nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.TextResources;

namespace BRITEVEX.Adventures.View.Popups {
    /// <summary>
    /// The constructor body dereferences the node fields such as _btn_close and
    /// _questCompletedPopup, so InitializeComponents must have filled them before that body runs.
    /// </summary>
    [SceneResource("Adventures/Popups/QuestCompleted/sceneQuestCompletedPopup@.object")]
    public class AdventuresMissionCompletePopup :
        PopupV3<Unit>,
        IBalanceIndication, ICustomizableViewItem {
        public readonly BalanceIndicationAnimator BalanceIndicationAnimator;

        /// <summary>
        /// Acts as a filter: SetExtraPrizes drops any reward whose SkuId is not in this list before
        /// any layout is done.
        /// </summary>
        private static readonly AdventuresRewardSkuIdType[] SupportedRewardSkuIdTypes = {
            AdventuresRewardSkuIdType.StarDice,
            AdventuresRewardSkuIdType.LevelBoom,
            AdventuresRewardSkuIdType.SlotoCards,
            AdventuresRewardSkuIdType.SlotoCardsExtended,
            AdventuresRewardSkuIdType.MegaBonanza,
        };
        /// <summary>
        /// SlotoCards and SlotoCardsExtended map to the same _slotoCards node, so both reward kinds
        /// show the same indicator.
        /// </summary>
        private readonly Dictionary<AdventuresRewardSkuIdType, AbstractNode> _extraPrizesIndicators;

        private readonly IBalanceUpdater _balance;
        private readonly IBalanceProvider _balanceProvider;
        private readonly Animator _animator;
        /// <summary>
        /// Stays false until the scene raises "StartCoinsAnimation"; ShowAnim fires CoinsAnimAction
        /// only once this is true.
        /// </summary>
        private bool _coinsAnimReady;

        /// <summary>
        /// Keyed by asset name; the "header_logo" stream is drawn into _icon_container.
        /// </summary>
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;

        public ControlNode _questCompletedPopup;
        public ControlNode _timerDuration;
        public ButtonNode _btn_collect;
        public ButtonNode _btn_close;
        public ControlNode _prizesEmount;
        public ContainerNode _coinIcon;
        public SpriteNode _movieClip133;
        public BitmapTextNode _total_win;
        public ControlNode _completedTxt;
        public ColorCorrectionNode _icon_container;
        public ContainerNode _levelBoom;
        public ContainerNode _slotoCards;
        public ContainerNode _starDice;
        public SpriteNode _plus;
        public ContainerNode _space;
        public ContainerNode _megaBonanza;
        public ContainerNode _extraPrizesHolder;
        public BitmapTextNode _levelBoomtime;
        public BitmapTextNode _starDicetime;
        public BitmapTextNode _megaBonanzatime;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers {
            get { return _customGraphicAssetsHandlers; }
        }
        private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers {
            get { return _customTextsAssetsHandlers; }
        }

        /// <summary>
        /// Starts with an empty handler, so ShowAnim can invoke it with no subscribers and no null
        /// check.
        /// </summary>
        public event Action CoinsAnimAction = () => { };

        public AdventuresMissionCompletePopup(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            BalanceIndicationSettings balanceIndicationSettings,
            IBalanceUpdater balance,
            IBalanceProvider balanceProvider)
            : base(rootNode, contentManager) {
            _balance = balance;
            _balanceProvider = balanceProvider;
            BalanceIndicationAnimator = new BalanceIndicationAnimator(
                balanceIndicationSettings,
                BalanceIndicationScreen.Awards, this, this);

            // Driven by FramePulse and disposed in Dispose; it runs the coin count-up set up in
            // SetCoins.
            _animator = new Animator(FramePulse);

            // Both buttons share one handler, so collecting and closing play the same balance
            // animation.
            _btn_close.Clicked += CollectAndClose;
            _btn_collect.Clicked += CollectAndClose;

            // Built after the node fields are assigned, because the dictionary captures the node
            // references as they are at this point.
            _extraPrizesIndicators = PrepareIndicators();

            var onCoinsAnimReady = new EventFilterByEventName("StartCoinsAnimation", CoinsAnimReady);
            _questCompletedPopup.EventFilters.Add(onCoinsAnimReady);

            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>() {
                {
                    "header_logo",
                    x => x.AddCustomImage(_icon_container)
                },
            };
        }

        public AbstractNode CoinIcon {
            get { return _coinIcon; }
        }

        private Dictionary<AdventuresRewardSkuIdType, AbstractNode> PrepareIndicators() {
            return new Dictionary<AdventuresRewardSkuIdType, AbstractNode> {
                { AdventuresRewardSkuIdType.StarDice, _starDice },
                { AdventuresRewardSkuIdType.LevelBoom, _levelBoom },
                { AdventuresRewardSkuIdType.SlotoCards, _slotoCards },
                { AdventuresRewardSkuIdType.SlotoCardsExtended, _slotoCards },
                { AdventuresRewardSkuIdType.MegaBonanza, _megaBonanza }
            };
        }

        /// <summary>
        /// Each call registers another "coinsAmount" filter and another RunUpdateBalance handler,
        /// and credits the balance again.
        /// </summary>
        public void SetData(bool isChapterCaption, double coinsAmount, RewardModel[] extraRewards) {

            // When false, no caption event is posted and the completedTxt node keeps its current
            // state.
            if (isChapterCaption) {
                this.CompletedTxt_Chapter();
            }

            SetCoins(coinsAmount);
            SetExtraPrizes(extraRewards);
        }

        private void SetCoins(double coinsAmount) {
            // The count-up length comes from the scene's "start" action on TimerDuration; the cast
            // requires that action to be a ParallelInterval.
            var animDuration = ((ParallelInterval) _timerDuration.Actions["start"]).DurationInMilliseconds;

            // The count-up starts only when the scene raises "coinsAmount". It interpolates
            // linearly from 0 to coinsAmount, so with a 1000 ms action and 50000 coins the label
            // reads 25000 at 500 ms.
            var onCoinsAmountSet = new EventFilterByEventName("coinsAmount", () => {
                _animator.Interpolation(
                    animDuration,
                    0.0,
                    coinsAmount,
                    SetCoinsAmount,
                    MathHelper.LinearInterpolation);
            });
            _questCompletedPopup.EventFilters.Add(onCoinsAmountSet);

            // Raises the real balance right away without showing it. For example, display 1000
            // plus 500 coins sets the real balance to 1500 with a delta of 500, which the display
            // later works off.
            _balanceProvider.Balance.SetRealBalanceSilent(
                _balanceProvider.Balance.DisplayBalance + coinsAmount, coinsAmount);

            // When the animator starts its balance update, the pending delta is reduced over the
            // given duration, so the shown balance catches up to the real one.
            BalanceIndicationAnimator.RunUpdateBalance += duration => _balance.DecreaseDelta(coinsAmount, duration);
        }

        private void SetExtraPrizes(RewardModel[] extraRewards) {
            // A null or empty array returns before "prize_1" is posted, so the prize row stays in
            // its current scene state.
            if (extraRewards.IsNullOrEmpty()) {
                return;
            }

            var supportedRewards = extraRewards
                .Where(reward => SupportedRewardSkuIdTypes.Any(sku => sku == reward.SkuId))
                .ToArray();
            if (supportedRewards.Length == 0) {
                return;
            }

            // The extra-prizes state is shown only when at least one supported reward remains.
            PrizesEmount_Prize1();

            var pair = PrepareExtraRewardsIndicators(supportedRewards);
            var indicators = pair.Item2;

            // Half of the total gap width is subtracted, because pair.Item1 centres only the node
            // widths. Example: a 600 holder and nodes 100, 40 and 100 give 180 from the helper;
            // two gaps of 20 give a compensation of 20. The row then starts at 160, and its span
            // of 280 is centred.
            var compensateSpaceSize = (indicators.Count - 1) * _space.BoundingRect.Width / 2;
            var xOffset = pair.Item1 - compensateSpaceSize;
            foreach (var indicator in indicators) {
                ((ContainerNode) indicator.Parent).RemoveChild(indicator, ComponentRemoveMode.Deactivate);
                _extraPrizesHolder.AddChild(indicator);
                indicator.TransformModel.Position = new Vector2D(xOffset, 0);
                // Advances past the node and one gap, so the next node sits exactly one _space
                // width after this one.
                xOffset += indicator.BoundingRect.Width;
                xOffset += _space.BoundingRect.Width;
            }
        }

        private void CoinsAnimReady() {
            _coinsAnimReady = true;
        }

        /// <summary>
        /// Returns the left offset that centres the summed node widths in the holder, with the
        /// ordered nodes, gaps excluded. A plus sign comes before each reward node.
        /// </summary>
        private Tuple<long, List<AbstractNode>> PrepareExtraRewardsIndicators(RewardModel[] extraRewards) {
            var width = 0;
            var result = new List<AbstractNode>(extraRewards.Length * 2);
            
            foreach (var reward in extraRewards) {
                AbstractNode node;
                // Rewards with no mapped node are skipped and add no width.
                if (!_extraPrizesIndicators.TryGetValue(reward.SkuId, out node)) {
                    continue;
                }

                result.Add(_plus);
                width += _plus.BoundingRect.Width;

                result.Add(node);
                width += node.BoundingRect.Width;

                // For booster SkuIds, the node's "time" label shows the duration. The cast
                // requires those rewards to be BoosterRewardModel instances.
                if (RewardModel.IsBoosterReward(reward.SkuId)) {
                    var boosterReward = (BoosterRewardModel)reward;
                    ((TextRendererNode)node.FindById<BitmapTextNode>("time")).TextLineRenderer
                        .Text = string.Format(AppResources.Adventures_Prize_Time,
                                              boosterReward.GetDurationString());
                }
            }

            // Drops the leading plus only when there are two or more rewards. One reward leaves
            // [plus, node], so the plus stays in front and counts in the width.
            if (result.Count > 2) {
                result.RemoveAt(0);
                width -= _plus.BoundingRect.Width;
            }

            // Example: a holder 600 wide with nodes totalling 240 gives (600 - 240) / 2 = 180.
            var skipBound = (_extraPrizesHolder.BoundingRect.Width - width) / 2;
            return new Tuple<long, List<AbstractNode>>(skipBound, result);
        }

        /// <summary>
        /// Called on each interpolation step; it uppercases the resource format and inserts the
        /// amount with comma separators.
        /// </summary>
        private void SetCoinsAmount(double coinsAmount) {
            _total_win.TextLineRenderer.Text
                      = string.Format(AppResources.CoinsAmountText.ToUpperInvariant(), coinsAmount.ToCommaSeparatedString());
        }

        /// <summary>
        /// Only the animator is released here; the base popup handles everything else.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                _animator.Dispose();
            }

            base.Dispose(disposing);
        }

        private async void CollectAndClose() {
            await ShowAnim();
        }

        /// <summary>
        /// The fadeOut state machine event must finish before DoClose, so the popup is closed only
        /// after it has faded.
        /// </summary>
        public async void CloseWithResult() {
            await _questCompletedPopup.PostStateMachineEventAsync("fadeOut");

            DoClose(Unit.Nothing);
        }

        protected override async void OnBackButton() {
            await ShowAnim();
        }

        /// <summary>
        /// If "StartCoinsAnimation" has not arrived yet, the coin animation event is skipped and
        /// only the balance animation runs.
        /// </summary>
        private Task ShowAnim() {
            if (_coinsAnimReady) {
                CoinsAnimAction();
            }
            return BalanceIndicationAnimator.ShowAnim();
        }

        public void FadeOutAction() { }

        public void MoneyAnim() { }

        public void PlayCoinsSound() { }

        /// <summary>
        /// Disabling both buttons stops further CollectAndClose calls from starting the animation
        /// again.
        /// </summary>
        public void DisableButtons() {
            _btn_close.Disabled = true;
            _btn_collect.Disabled = true;
        }

        /// <summary>
        /// Fade-out is zero, and the balance animation fills the rest of the common duration after
        /// the update start. For example, 2000 common and 500 start give 1500.
        /// </summary>
        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration() {
            var settings = new BalanceIndicationConfiguration {
                FadeOutDuration = 0,
            };
            settings.BalanceAnimDuration = settings.AnimCommonDuration
                                           - settings.StartBalanceUpdateTime;
            return settings;
        }

        /// <summary>
        /// This and the methods below each post one named event to a scene state machine.
        /// </summary>
        public void QuestCompletedPopup_Intro() {
            _questCompletedPopup.PostStateMachineEvent("intro");
        }

        public void QuestCompletedPopup_FadeOut() {
            _questCompletedPopup.PostStateMachineEvent("fadeOut");
        }

        public void Btn_collect_NoSoundHover() {
            _btn_collect.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_collect_YesSoundHover() {
            _btn_collect.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_collect_Up() {
            _btn_collect.PostStateMachineEvent("up");
        }

        public void Btn_close_NoSoundHover() {
            _btn_close.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_close_YesSoundHover() {
            _btn_close.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_close_Up() {
            _btn_close.PostStateMachineEvent("up");
        }

        public void PrizesEmount_Prize0() {
            _prizesEmount.PostStateMachineEvent("prize_0");
        }

        public void PrizesEmount_Prize1() {
            _prizesEmount.PostStateMachineEvent("prize_1");
        }

        public void CompletedTxt_Quest() {
            _completedTxt.PostStateMachineEvent("quest");
        }

        public void CompletedTxt_Chapter() {
            _completedTxt.PostStateMachineEvent("chapter");
        }

        public void TimerDuration_Default() {
            _timerDuration.PostStateMachineEvent("default");
        }

        public void TimerDuration_Start() {
            _timerDuration.PostStateMachineEvent("start");
        }

        /// <summary>
        /// Lookups run from outer to inner nodes: the buttons and prize nodes are searched under
        /// _questCompletedPopup and _prizesEmount, and the "time" labels under their prize
        /// containers. A parent must therefore be found before its children, and the base call
        /// comes last.
        /// </summary>
        protected override void InitializeComponents() {
            _questCompletedPopup = _sceneObject.FindById<ControlNode>("QuestCompletedPopup");
            _timerDuration = _sceneObject.FindById<ControlNode>("TimerDuration");
            _btn_collect = _questCompletedPopup.FindById<ButtonNode>("btn_collect");
            _btn_close = _questCompletedPopup.FindById<ButtonNode>("btn_close");
            _prizesEmount = _questCompletedPopup.FindById<ControlNode>("prizesEmount");
            _coinIcon = _questCompletedPopup.FindById<ContainerNode>("CoinIcon");
            _movieClip133 = _btn_collect.FindById<SpriteNode>("MovieClip133");
            _total_win = _prizesEmount.FindById<BitmapTextNode>("total_win");
            _completedTxt = _prizesEmount.FindById<ControlNode>("completedTxt");
            _icon_container = _prizesEmount.FindById<ColorCorrectionNode>("icon_container");
            _levelBoom = _prizesEmount.FindById<ContainerNode>("LevelBoom");
            _slotoCards = _prizesEmount.FindById<ContainerNode>("SlotoCards");
            _starDice = _prizesEmount.FindById<ContainerNode>("StarDice");
            _plus = _prizesEmount.FindById<SpriteNode>("plus");
            _space = _prizesEmount.FindById<ContainerNode>("space");
            _megaBonanza = _prizesEmount.FindById<ContainerNode>("MegaBonanza");
            _extraPrizesHolder = _prizesEmount.FindById<ContainerNode>("extraPrizesHolder");
            _levelBoomtime = _levelBoom.FindById<BitmapTextNode>("time");
            _starDicetime = _starDice.FindById<BitmapTextNode>("time");
            _megaBonanzatime = _megaBonanza.FindById<BitmapTextNode>("time");
            base.InitializeComponents();
        }
    }
}
