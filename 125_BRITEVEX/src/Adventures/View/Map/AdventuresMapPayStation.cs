/*
 * Drives a pay-type step on the adventures map. Scene nodes are found by id in
 * InitializeComponents. SetModel applies the step state through the base class and then shows only
 * the reward icons the step holds. While the step is locked, the coin animation replays after
 * random pauses from a one-shot timer that AnimateCoins rearms each time. Entering the current
 * state stops that loop, plays the collect animation and hides the tap-me indication. Every visual
 * change is posted as a named event to a node's state machine.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;
using SF.Common.UI;

namespace BRITEVEX.Adventures.View.Map
{
    [SceneResource("Adventures/Map/scenePayStation.object", ScreenConstructor.Auto, SceneVersion.Current)]
    public class AdventuresMapPayStation : AdventuresMapStation, ITapMeTooltipView
    {
        /// <summary>
        /// Bounds for the random pause between coin replays; Random.Next treats the upper bound as
        /// exclusive, so a pause falls between 3000 and 6999.
        /// </summary>
        private const int MinPauseTime = 3000;
        private const int MaxPauseTime = 7000;

        private GameTimer _coinsAnimationTimer;
        /// <summary>
        /// Guards the timer, so repeated locked-state calls create only one timer and stopping is a
        /// no-op when no timer runs.
        /// </summary>
        private bool _isCoinsAnimationStarted;

        private readonly Random _rnd = new Random();
        public global::Monosyne.Scene.V3.Widgets.WidgetNode _bagsAnimation;
	public global::Monosyne.Scene.V3.Widgets.WidgetNode _coinsAnimation;
	public global::Monosyne.Scene.V3.Widgets.ButtonNode _paystationBtn;
	public global::Monosyne.Scene.V3.ControlNode _discover_indication;
	public global::Monosyne.Scene.V3.ContainerNode _card;
	public global::Monosyne.Scene.V3.ContainerNode _ace;
	public global::Monosyne.Scene.V3.ContainerNode _goldCards;
	public global::Monosyne.Scene.V3.ContainerNode _booster;
	public AdventuresMapPayStation(ContainerNode rootNode, IHierarchicContentManager contentManager)
        : base(rootNode, contentManager)
        {
            // Relies on the button already being resolved when the constructor body runs; clicks
            // go to the base dispatcher, which acts on the model's state.
            _paystationBtn.Clicked += OnStationClick;
        }

        public override void SetModel(StepModel model)
        {
            // The base call stores the model and posts the state animations first, so the icon
            // visibility below is set after them.
            base.SetModel(model);

            _booster.Hidden = !model.HasRewardClass(RewardClassSet.Booster);
			// One card icon stands for common cards, photo cards and guest photo rewards alike;
			// gold and gold tour cards share the separate gold icon.
			_card.Hidden = !(model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.CommonCard)
                || model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.PhotoCard)
                || model.HasRewardClass(RewardClassSet.GuestPhotoCard));
            _goldCards.Hidden = !(model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.GoldCard)
                || model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.GoldTourCard));
            _ace.Hidden = !(model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.Ace));
        }

        public override void InitAnimation()
        {
            BagsAnimation_Move();
        }
        public override void ShowStatic()
        {
            BagsAnimation_Static();
        }

        protected override void SetStateCurrent()
        {
            // Stopping first keeps a pending timer tick from replaying the idle coin animation
            // over the collect animation.
            StopCoinsAnimation();
            CoinsAnimation_Collect();
            SwitchTapMeTooltip(false);
        }

        protected override void SetStateLocked()
        {
            StartCoinsAnimation();
        }

        protected override void SetStateCompleted()
        {
            CoinsAnimation_Off();
        }
        protected override void OnCurrentStepStationClick()
        {
            // Disabling the button before raising the click keeps a second tap from raising
            // ClickMapStation again.
            _paystationBtn.Disabled = true;
            base.OnCurrentStepStationClick();
        }

        private void StartCoinsAnimation()
        {
            if (!_isCoinsAnimationStarted)
            {
                // Each start picks a fresh pause, for example 4521, within the bounds above.
                var interval = _rnd.Next(MinPauseTime, MaxPauseTime);
                _coinsAnimationTimer = new GameTimer(interval, GameTimer.TimerMode.OneShot);
                _coinsAnimationTimer.Elapsed += AnimateCoins;
                _isCoinsAnimationStarted = true;
            }
        }

        private void StopCoinsAnimation()
        {
            if (_isCoinsAnimationStarted)
            {
                _coinsAnimationTimer.Stop();
                _coinsAnimationTimer.Elapsed -= AnimateCoins;
                _isCoinsAnimationStarted = false;
            }
        }

        /// <summary>
        /// Replays the coins from the default state, then restarts the one-shot timer with a new
        /// random pause. The animation therefore loops at uneven intervals until StopCoinsAnimation
        /// or deinitialization.
        /// </summary>
        private void AnimateCoins()
        {
            CoinsAnimation_Default();
            CoinsAnimation_Animation();
            _coinsAnimationTimer.Start();
            var interval = _rnd.Next(MinPauseTime, MaxPauseTime);
            _coinsAnimationTimer.ResetTo(interval);
        }

        public void SwitchTapMeTooltip(bool show)
        {
            if (show)
            {
                Discover_indication_On();
            }
            else
            {
                Discover_indication_Off();
            }
        }

        protected override void OnDeinitialize()
        {
            // The timer is null when the station never entered the locked state.
            if (_coinsAnimationTimer != null)
            {
                _coinsAnimationTimer.Elapsed -= AnimateCoins;
                _coinsAnimationTimer.Stop();
            }

            base.OnDeinitialize();
        }

        	public void BagsAnimation_Default()
	{
		_bagsAnimation.PostStateMachineEvent("default");
	}
	public void BagsAnimation_Move()
	{
		_bagsAnimation.PostStateMachineEvent("move");
	}
	public void BagsAnimation_Static()
	{
		_bagsAnimation.PostStateMachineEvent("static");
	}
	public void CoinsAnimation_Default()
	{
		_coinsAnimation.PostStateMachineEvent("default");
	}
	public void CoinsAnimation_Animation()
	{
		_coinsAnimation.PostStateMachineEvent("animation");
	}
	public void CoinsAnimation_Collect()
	{
		_coinsAnimation.PostStateMachineEvent("collect");
	}
	public void CoinsAnimation_Off()
	{
		_coinsAnimation.PostStateMachineEvent("off");
	}
	public void PaystationBtn_Up()
	{
		_paystationBtn.PostStateMachineEvent("up");
	}
	public void Discover_indication_Off()
	{
		_discover_indication.PostStateMachineEvent("off");
	}
	public void Discover_indication_On()
	{
		_discover_indication.PostStateMachineEvent("on");
	}
	/// <summary>
	/// Lookups follow the node tree: the coin, button and indication nodes sit under BagsAnimation,
	/// and the reward icons sit under coinsAnimation. Parents must be resolved before their
	/// children, and the base initialization runs last.
	/// </summary>
	protected override void InitializeComponents()
	{
		_bagsAnimation = _sceneObject.FindById<WidgetNode>("BagsAnimation");
		_coinsAnimation = _bagsAnimation.FindById<WidgetNode>("coinsAnimation");
		_paystationBtn = _bagsAnimation.FindById<ButtonNode>("paystationBtn");
		_discover_indication = _bagsAnimation.FindById<ControlNode>("discover_indication");
		_card = _coinsAnimation.FindById<ContainerNode>("card");
		_ace = _coinsAnimation.FindById<ContainerNode>("Ace");
		_goldCards = _coinsAnimation.FindById<ContainerNode>("goldCards");
		_booster = _coinsAnimation.FindById<ContainerNode>("booster");
		base.InitializeComponents();
	}
}
}
