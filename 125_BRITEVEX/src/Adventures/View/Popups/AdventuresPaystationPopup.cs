/*
 * Shows a pay-station collection popup for adventures, with a coins prize in the first slot and
 * extra prizes moved into up to two more slots, plus a counter that runs the total win from zero
 * to the coins amount. A caller sets the prizes with SetupCoinsReward, SetupExtraReward and
 * SwitchPrizesAmount. Named events from the popup's scene then reveal each slot
 * ("startContainer_N") and start the counter ("coinsAmount"). The coins are added to the real
 * balance silently up front. The visible balance is caught up later through
 * BalanceIndicationAnimator, which the collect button and the back button both start.
 */
namespace BRITEVEX.Adventures.View.Popups
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.Contracts.Balance;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Events.Filters;
    using Monosyne.Ext;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Utils;
    using Ext.Utils;
    using JetBrains.Annotations;
    using SF.Common;
    using SF.Common.UI;
    using API.Dto;
    using Model.FullInfo;
    using CommonViews.BalanceAnimation;
    using TextResources;
    using Animator = Monosyne.Ext.Utils.Animator;

    [SceneResource("Adventures/Popups/PayStationCollection/scenePayStationCollectionPopup@.object")]
    public class AdventuresPaystationPopup : PopupV3<Unit>, IBalanceIndication
    {
        private readonly IBalanceUpdater _balance;
        private readonly IBalanceProvider _balanceProvider;
        private readonly Animator _animator;
        /// <summary>
        /// Layout setters indexed by a zero-based slot index, so index 0 selects the one-prize
        /// layout; see SwitchPrizesAmount.
        /// </summary>
        private readonly Action[] _popupLayoutStates;
        private readonly ContainerNode[] _extraPrizeContainers;
        /// <summary>
        /// Maps each supported reward sku to the scene node that shows it. The three booster skus
        /// share _booster and the two card skus share _cards, so one popup can show only one
        /// booster and one card prize at a time.
        /// </summary>
        private readonly Dictionary<AdventuresRewardSkuIdType, ContainerNode> _prizeNodes;
        private string _coinsFormatString = string.Empty;
        /// <summary>
        /// Number of extra-prize slots (two), which bounds the rewardPosition accepted by
        /// SetupExtraReward.
        /// </summary>
        public readonly int ExtraPrizeContainersAmount;
        public readonly BalanceIndicationAnimator BalanceIndicationAnimator;
        public ControlNode _paystationPopup;
        public ButtonNode _btn_collect;
        public ControlNode _sound_money;
        public ControlNode _coinsBag;
        public ControlNode _money;
        public ControlNode _extraPrizesHolder;
        public ControlNode _booster;
        public ControlNode _cards;
        public ControlNode _timerDuration;
        public ContainerNode _container_1;
        public BitmapTextNode _total_win;
        public ContainerNode _container_0;
        public ContainerNode _container_2;
        public BitmapTextNode _timeTxt;
        public BitmapTextNode _boosterName;


        public AdventuresPaystationPopup(ContainerNode rootNode, IHierarchicContentManager contentManager, 
            BalanceIndicationSettings balanceIndicationSettings, IBalanceUpdater balance,
            IBalanceProvider balanceProvider) : base(rootNode, contentManager)
        {
            _balance = balance;
            _balanceProvider = balanceProvider;

            // The popup passes itself twice to the balance animator, so the animator drives this
            // popup's money, sound, button and close members.
            BalanceIndicationAnimator = new BalanceIndicationAnimator(balanceIndicationSettings, BalanceIndicationScreen.AdventuresCoinsPrize, this, this, true, 0.8f);
            _animator = new Animator(FramePulse);

            // This subscription reads _btn_collect right after the base constructor, so it relies
            // on InitializeComponents having filled the node fields by then.
            _btn_collect.Clicked += CollectAndClose;

            _popupLayoutStates = InitPopupLayoutStates();
            _extraPrizeContainers = InitExtraPrizeContainers();
            _prizeNodes = PreparePrizeNodes();
            ExtraPrizeContainersAmount = _extraPrizeContainers.Length;

            SetupRewardsDisplayevents();
        }

        private ContainerNode[] InitExtraPrizeContainers()
        {
            return new[] { _container_1, _container_2 };
        }

        private Action[] InitPopupLayoutStates()
        {
            return new Action[] { ExtraPrizesHolder_OnePrizes, ExtraPrizesHolder_TwoPrizes, ExtraPrizesHolder_ThreePrizes };
        }

        private Dictionary<AdventuresRewardSkuIdType, ContainerNode> PreparePrizeNodes()
        {
            return new Dictionary<AdventuresRewardSkuIdType, ContainerNode>
            {
                {AdventuresRewardSkuIdType.Coins, _coinsBag},
                {AdventuresRewardSkuIdType.FirstPackCoinsBooster, _booster},
                {AdventuresRewardSkuIdType.BigBingoCupBooster, _booster},
                {AdventuresRewardSkuIdType.PowerUpBooster, _booster},
                {AdventuresRewardSkuIdType.SpecialPrizeCardAsterisks, _cards},
                {AdventuresRewardSkuIdType.SpecialPrizeCardCoins, _cards},
            };
        }

        [PublicAPI]
        public bool IsRewardSupported(AdventuresRewardSkuIdType skuId)
        {
            // SetupExtraReward reads the dictionary through its indexer, so callers should check
            // this first; an unsupported sku there throws KeyNotFoundException.
            return _prizeNodes.ContainsKey(skuId);
        }

        [PublicAPI]
        public void SetupCoinsReward(CoinsRewardModel coinsReward)
        {
            // Registers the counter event and credits the balance before the format string is set,
            // then SetCoinsAmount(0) shows a zeroed total in the coins format.
            SetupCoinsAmountPrize(coinsReward.CoinsAmount);
            SetupPrizeindication(_coinsBag, _container_0);
            _coinsFormatString = AppResources.Adventures_Map_Coins;
            SetCoinsAmount(0);
        }

        [PublicAPI]
        public void SetupExtraReward(Int32 rewardPosition, RewardModel extraReward)
        {
            // Boosters also fill in the booster name and duration texts before the shared node is
            // moved into its slot.
            var prizeNode = _prizeNodes[extraReward.SkuId];
            if (RewardModel.IsBoosterReward(extraReward.SkuId))
            {
                SetupBoosterIndication((BoosterRewardModel)extraReward);
            }
            // rewardPosition 0 goes to container_1 and 1 to container_2; any other value is
            // outside the two-element array and throws.
            SetupPrizeindication(prizeNode, _extraPrizeContainers[rewardPosition]);
            // Overwrites the coins format set by SetupCoinsReward, so if this runs after it, the
            // total win shows only the bare number.
            _coinsFormatString = "{0}";
        }

        public void SwitchPrizesAmount(int prizesAmount)
        {
            // The value is clamped to 0..2 and used as an index, not as a count: 0 gives
            // "onePrizes", 1 gives "twoPrizes", and 5 clamps to 2 ("threePrizes").
            prizesAmount = Math.Max(0, Math.Min(_popupLayoutStates.Length - 1, prizesAmount));
            var prizesLayoutState = _popupLayoutStates[prizesAmount];
            prizesLayoutState();
        }

        /// <summary>
        /// Reparents a prize node into a slot and puts it at the slot's origin. If the node already
        /// sits in another slot it is moved again, so the last call for a shared node wins. The
        /// cast throws if the parent is not a ContainerNode.
        /// </summary>
        private static void SetupPrizeindication(AbstractNode prizeNode, ContainerNode prizeNodeContainer)
        {
            ((ContainerNode)prizeNode.Parent).RemoveChild(prizeNode);
            prizeNodeContainer.AddChild(prizeNode);
            prizeNode.TransformModel.Position = new Vector2D(0F, 0F);
        }

        private void SetupRewardsDisplayevents()
        {
            // Each scene event reveals the matching slot when the popup's animation raises it, so
            // the timing of the reveals comes from the scene and not from code.
            var eventFilter = new EventFilterByEventName("startContainer_0", () => ShowPrize(_container_0));
            _paystationPopup.EventFilters.Add(eventFilter);

            eventFilter = new EventFilterByEventName("startContainer_1", () => ShowPrize(_container_1));
            _paystationPopup.EventFilters.Add(eventFilter);

            eventFilter = new EventFilterByEventName("startContainer_2", () => ShowPrize(_container_2));
            _paystationPopup.EventFilters.Add(eventFilter);
        }

        private void SetupBoosterIndication(BoosterRewardModel reward)
        {
            _boosterName.TextLineRenderer.Text = reward.Name;
            _timeTxt.TextLineRenderer.Text = string.Format(AppResources.Adventures_Prize_Time, reward.GetDurationString().ToUpperInvariant());
        }

        private void SetupCoinsAmountPrize(double coinsAmount)
        {
            // The counter lasts as long as the TimerDuration "start" action, so the number
            // finishes with that animation. The cast throws if that action is not a
            // ParallelInterval.
            var interval = (ParallelInterval)_timerDuration.Actions["start"];
            var animDuration = interval.DurationInMilliseconds;

            var eventFilter = new EventFilterByEventName("coinsAmount", () =>
            {
                // On each frame pulse the total is interpolated linearly from 0 to coinsAmount and
                // written through SetCoinsAmount; for 1000 coins, halfway through the shown value
                // is 500.
                _animator.Interpolation(animDuration, 0, coinsAmount, SetCoinsAmount, MathHelper.LinearInterpolation);
            });
            _paystationPopup.EventFilters.Add(eventFilter);

            // Sets the real balance to the displayed balance plus the prize, without a visible
            // update, while the shown balance stays put for now.
            _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.DisplayBalance + coinsAmount, coinsAmount);
            // When the balance animation runs, the prize is taken off the pending delta over the
            // animation's duration, which moves the displayed balance up to the real one.
            BalanceIndicationAnimator.RunUpdateBalance += duration => _balance.DecreaseDelta(coinsAmount, duration);
        }

        private static void ShowPrize(AbstractNode container)
        {
            // Only the first ControlNode found under the slot receives "on"; an empty slot is
            // skipped without error.
            var balanceIndHolder = container.FindByType<ControlNode>().FirstOrDefault();
            balanceIndHolder?.StateMachine.SendEvent(new ParamEvent<string>("on"));
        }

        private void SetCoinsAmount(double coinsAmount)
        {
            // The number is formatted with comma separators and then placed into
            // _coinsFormatString.
            _total_win.TextLineRenderer.Text = string.Format(_coinsFormatString, coinsAmount.ToCommaSeparatedString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _animator.Dispose();
                BalanceIndicationAnimator.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Only starts the balance animation; the popup closes when CloseWithResult is called.
        /// </summary>
        private async void CollectAndClose()
        {
            await BalanceIndicationAnimator.ShowAnim();
        }

        public void CloseWithResult()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Back gives the same result as collect, so the balance is always animated before the
        /// popup closes.
        /// </summary>
        protected override async void OnBackButton()
        {
            await BalanceIndicationAnimator.ShowAnim();
        }

        public void FadeOutAction()
        {
        }

        public void MoneyAnim()
        {
            Money_On();
        }

        public void PlayCoinsSound()
        {
            Sound_money_Play();
        }

        public void DisableButtons()
        {
            _btn_collect.Disabled = true;
        }

        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration()
        {
            var configuration = new BalanceIndicationConfiguration();
            configuration.FadeOutDuration = 0;
            // The balance update fills the rest of the common animation after its start time; for
            // example, a common duration of 2000 and a start of 500 give 1500.
            configuration.BalanceAnimDuration = configuration.AnimCommonDuration - configuration.StartBalanceUpdateTime;
            return configuration;
        }

        public void Btn_collect_NoSoundHover()
        {
            _btn_collect.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_collect_YesSoundHover()
        {
            _btn_collect.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_collect_Up()
        {
            _btn_collect.PostStateMachineEvent("up");
        }

        public void Sound_money_Off()
        {
            _sound_money.PostStateMachineEvent("off");
        }

        public void Sound_money_Play()
        {
            _sound_money.PostStateMachineEvent("play");
        }

        public void CoinsBag_Default()
        {
            _coinsBag.PostStateMachineEvent("default");
        }

        public void CoinsBag_On()
        {
            _coinsBag.PostStateMachineEvent("on");
        }

        public void Money_Off()
        {
            _money.PostStateMachineEvent("off");
        }

        public void Money_On()
        {
            _money.PostStateMachineEvent("on");
        }

        public void ExtraPrizesHolder_OnePrizes()
        {
            _extraPrizesHolder.PostStateMachineEvent("onePrizes");
        }

        public void ExtraPrizesHolder_TwoPrizes()
        {
            _extraPrizesHolder.PostStateMachineEvent("twoPrizes");
        }

        public void ExtraPrizesHolder_ThreePrizes()
        {
            _extraPrizesHolder.PostStateMachineEvent("threePrizes");
        }

        public void Booster_Default()
        {
            _booster.PostStateMachineEvent("default");
        }

        public void Booster_On()
        {
            _booster.PostStateMachineEvent("on");
        }

        public void Cards_Default()
        {
            _cards.PostStateMachineEvent("default");
        }

        public void Cards_On()
        {
            _cards.PostStateMachineEvent("on");
        }

        public void TimerDuration_Default()
        {
            _timerDuration.PostStateMachineEvent("default");
        }

        public void TimerDuration_Start()
        {
            _timerDuration.PostStateMachineEvent("start");
        }

        protected override void InitializeComponents()
        {
            // The popup root is looked up first because every other node is searched beneath it.
            // The slots and total_win are found under extraPrizesHolder, and the booster texts
            // under booster.
            _paystationPopup = _sceneObject.FindById<ControlNode>("PaystationPopup");
            _btn_collect = _paystationPopup.FindById<ButtonNode>("btn_collect");
            _sound_money = _paystationPopup.FindById<ControlNode>("sound_money");
            _coinsBag = _paystationPopup.FindById<ControlNode>("coinsBag");
            _money = _paystationPopup.FindById<ControlNode>("money");
            _extraPrizesHolder = _paystationPopup.FindById<ControlNode>("extraPrizesHolder");
            _booster = _paystationPopup.FindById<ControlNode>("booster");
            _cards = _paystationPopup.FindById<ControlNode>("cards");
            _timerDuration = _paystationPopup.FindById<ControlNode>("TimerDuration");
            _container_1 = _extraPrizesHolder.FindById<ContainerNode>("container_1");
            _total_win = _extraPrizesHolder.FindById<BitmapTextNode>("total_win");
            _container_0 = _extraPrizesHolder.FindById<ContainerNode>("container_0");
            _container_2 = _extraPrizesHolder.FindById<ContainerNode>("container_2");
            _timeTxt = _booster.FindById<BitmapTextNode>("timeTxt");
            _boosterName = _booster.FindById<BitmapTextNode>("boosterName");
            base.InitializeComponents();
        }
    }
}
