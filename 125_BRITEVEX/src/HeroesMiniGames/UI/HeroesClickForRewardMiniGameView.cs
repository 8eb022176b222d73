/*
 * Runs a popup for a timed tap-for-reward mini-game. Setup places the hero indication, posts the
 * intro state, picks coin-only or coin-and-gem visuals from the hero level, and fills a rotating
 * queue of particle bursts. Each hit click raises OnHitClicked and, at most once per 200 ms of
 * game time, replays the next emitter in that queue. SetReward stores the reward model, switches
 * to the outro and animates the counters, while events the scene emits ("TransitionEnd",
 * "Multiplier", "ShowGemsTxt") reach OnGameStarted, MultiplierShow and ShowGemsReward through
 * filters added in OnInitialize. Setup is expected to run after initialization and before
 * deinitialization, because both the hit queue and the disposal in OnDeinitialize rely on what it
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.HeroesMiniGames.Common;
using BRITEVEX.HeroesMiniGames.Model;
using SF.Common.UI.ViewContext;

namespace BRITEVEX.HeroesMiniGames.UI
{
	/// <summary>
	/// Bound to a scene resource whose nodes InitializeComponents looks up by id; every node field
	/// below comes from that scene.
	/// </summary>
	[SceneResource("Heroes/MiniGame/Lion/sceneLionMiniGame@.object", ScreenConstructor.MostRecent, SceneVersion.ApplicationSceneDefinition)]
	public class HeroesClickForRewardMiniGameView : PopupV3<HeroesClickForRewardMiniGameViewResult>
	{
		public static readonly IShowingBehavior<AbstractNode> ShowingBehavior = ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior();

		/// <summary>
		/// Has no default handler, so it may be null; CollectCoins checks for that before invoking
		/// it and awaits the returned task.
		/// </summary>
		public event Func<ContainerNode, double, Task> OnCoinsReceive;

		/// <summary>
		/// Each of these events starts with an empty handler, so the class can invoke it without a
		/// null check even when nobody has subscribed.
		/// </summary>
		public event Action OnHitClicked = () => { };
		public event Action OnCollectClicked = () => { };
		public event Action OnGameStarted = () => { };


		/// <summary>
		/// Number of emitters per reward style; SetupParticlesQueue looks up ids 0 through 19 under
		/// the Type node.
		/// </summary>
		private const int PARTICLE_EMITERS_COUNT = 20;
		/// <summary>
		/// Minimum gap, in milliseconds of game time, between two particle bursts triggered by hit
		/// clicks.
		/// </summary>
		private const int NEXT_EMIT_DELAY = 200;

		/// <summary>
		/// Game time in milliseconds of the last burst, seeded in OnInitialize; a hit within 200 ms
		/// of initialization therefore emits nothing.
		/// </summary>
		private double _lastTotalTime;
		/// <summary>
		/// Round-robin list of burst actions, one per emitter; HitClicked takes the front action,
		/// runs it and puts it back at the end.
		/// </summary>
		private Queue<Action> _particlePlayersQueue = new Queue<Action>();
		/// <summary>
		/// Stored by SetReward and read later by MultiplierShow and ShowGemsReward when their scene
		/// events arrive, so those handlers assume SetReward has run.
		/// </summary>
		private HeroesClickForRewardMiniGameRewardModel _rewardModel;

		/// <summary>
		/// Stored by Setup and disposed in OnDeinitialize.
		/// </summary>
		private IHeroIndication _heroIndication;

		#region SceneNodes
		/// <summary>
		/// Assigned by InitializeComponents from the scene hierarchy; the generated state helpers
		/// further down post events to these nodes.
		/// </summary>
		public ControlNode _minigameStates;
		public ControlNode _rewardType;
		public ControlNode _coinsBounds;
		public ControlNode _soundCounter;
		public ControlNode _soundCoinsNGems;
		public ContainerNode _lionPlaceholder;
		public ButtonNode _playBtn;
		public ControlNode _titleType;
		public ControlNode _gemsTotemTypeStaticOpen;
		public ControlNode _gemsTotemTypeStatic;
		public ControlNode _mouth_Right;
		public ControlNode _gemsTotemType;
		public MultilineBitmapTextNode _timerTxt;
		public ButtonNode _hitBtn;
		public ContainerNode _transitionEnd;
		public ProgressBarNode _progressBar;
		public ControlNode _type;
		public ControlNode _reward;
		public ControlNode _multiplier;
		public ControlNode _basket;
		public ControlNode _coinsParticle_19;
		public ControlNode _coinsParticle_18;
		public ControlNode _coinsParticle_17;
		public ControlNode _coinsParticle_16;
		public ControlNode _coinsParticle_15;
		public ControlNode _coinsParticle_14;
		public ControlNode _coinsParticle_13;
		public ControlNode _coinsParticle_12;
		public ControlNode _coinsParticle_11;
		public ControlNode _coinsParticle_10;
		public ControlNode _coinsParticle_9;
		public ControlNode _coinsParticle_8;
		public ControlNode _coinsParticle_7;
		public ControlNode _coinsParticle_6;
		public ControlNode _coinsParticle_5;
		public ControlNode _coinsParticle_4;
		public ControlNode _coinsParticle_3;
		public ControlNode _coinsParticle_2;
		public ControlNode _coinsParticle_1;
		public ControlNode _coinsParticle_0;
		public ControlNode _coinsGemsParticle_19;
		public ControlNode _coinsGemsParticle_18;
		public ControlNode _coinsGemsParticle_17;
		public ControlNode _coinsGemsParticle_16;
		public ControlNode _coinsGemsParticle_15;
		public ControlNode _coinsGemsParticle_14;
		public ControlNode _coinsGemsParticle_13;
		public ControlNode _coinsGemsParticle_12;
		public ControlNode _coinsGemsParticle_11;
		public ControlNode _coinsGemsParticle_10;
		public ControlNode _coinsGemsParticle_9;
		public ControlNode _coinsGemsParticle_8;
		public ControlNode _coinsGemsParticle_7;
		public ControlNode _coinsGemsParticle_6;
		public ControlNode _coinsGemsParticle_5;
		public ControlNode _coinsGemsParticle_4;
		public ControlNode _coinsGemsParticle_3;
		public ControlNode _coinsGemsParticle_2;
		public ControlNode _coinsGemsParticle_1;
		public ControlNode _coinsGemsParticle_0;
		public BitmapTextNode _winCoins;
		public ButtonNode _collectBtn;
		public BitmapTextNode _winGems;
		public BitmapTextNode _multiplierTxt;
		#endregion

		public HeroesClickForRewardMiniGameView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		/// <summary>
		/// Wires the buttons and maps named state-machine events from the scene onto handlers; the
		/// base initialization runs first, so the node fields are expected to be filled before this
		/// method touches them.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			_hitBtn.Clicked += HitClicked;
			_playBtn.Clicked += PlayClicked;
			_collectBtn.Clicked += OnCollectClicked;
			// The lambda reads OnGameStarted when the event fires, so handlers added later, such
			// as the one Setup adds, are still invoked.
			_transitionEnd.EventFilters.Add(new EventFilterByEventName("TransitionEnd", () => OnGameStarted()));
			_multiplier.EventFilters.Add(new EventFilterByEventName("Multiplier", MultiplierShow));
			_reward.EventFilters.Add(new EventFilterByEventName("ShowGemsTxt", ShowGemsReward));

			// Seeds the throttle so the first burst needs 200 ms of game time after
			// initialization.
			_lastTotalTime = Game.GameTime.TotalTime.TotalMilliseconds;
		}

		/// <summary>
		/// Undoes the subscriptions made in OnInitialize and empties the burst queue before the
		/// base teardown; clearing the filter lists removes every filter on those nodes, not only
		/// the ones added here.
		/// </summary>
		protected override void OnDeinitialize()
		{
			_hitBtn.Clicked -= HitClicked;
			_playBtn.Clicked -= PlayClicked;
			_collectBtn.Clicked -= OnCollectClicked;
			_transitionEnd.EventFilters.Clear();
			_multiplier.EventFilters.Clear();
			_reward.EventFilters.Clear();
			_particlePlayersQueue.Clear();

			// Requires Setup to have stored a hero indication; this view disposes it.
			_heroIndication.Dispose();
			
			base.OnDeinitialize();
		}

		#region API

		/// <summary>
		/// Attaches the hero node under the placeholder and sets it to Idle, then posts the intro
		/// state. Level 1 selects the coin layout and levels 2 and 3 select coins and gems. Any
		/// other level posts no reward-type event, yet the particle queue still uses the gem
		/// emitters for every level above 1.
		/// </summary>
		public void Setup(HeroesClickForRewardMiniGamePreviewModel previewModel, IHeroIndication heroIndication)
		{
			_lionPlaceholder.AddChild(heroIndication.RootNode);

			_heroIndication = heroIndication;

			_heroIndication.SetState(HeroActionState.Idle);

			// Runs alongside PlayClicked on the same button and makes the hero Active while the
			// transition plays.
			_playBtn.Clicked += () =>
			{
				heroIndication.SetState(HeroActionState.Active);
			};

			// Returns the hero to Idle once the scene reports TransitionEnd, which is when
			// OnGameStarted fires.
			OnGameStarted += () =>
			{
				heroIndication.SetState(HeroActionState.Idle);
			};
			
			//Start intro
			MinigameStates_Intro();
			
			//RewardType
			switch (previewModel.HeroLevel)
			{
				case 1:
					RewardType_Coins();
					break;
				case 2:
				case 3:
					RewardType_CoinsAndGems();
					break;
			}
			
			//Setup particles queue
			SetupParticlesQueue(previewModel.HeroLevel);
		}

		/// <summary>
		/// Shows seconds only, padded to two digits, behind a fixed "00:" minutes part; for example
		/// 7 gives "00:07" and 120 gives "00:120".
		/// </summary>
		public void SetTimerLeft(int timeLeft)
		{
			_timerTxt.TextRenderer.Text = $"00:{timeLeft:D2}";
		}

		/// <summary>
		/// Only disables input; the hit button's visual state is left to the scene.
		/// </summary>
		public void DisableHitButton()
		{
			_hitBtn.Disabled = true;
		}

		#endregion

		#region UI Event Handling

		/// <summary>
		/// OnHitClicked fires on every click, but a burst plays only when at least NEXT_EMIT_DELAY
		/// ms have passed. For example, with the last burst at 1000 ms, a click at 1150 ms plays
		/// nothing and one at 1210 ms plays and moves the mark to 1210.
		/// </summary>
		private void HitClicked()
		{
			OnHitClicked();
			
			double timestamp = Game.GameTime.TotalTime.TotalMilliseconds;
			if (timestamp - _lastTotalTime >= NEXT_EMIT_DELAY)
			{
				// Dequeue throws on an empty queue, so clicks need Setup to have filled it first.
				var playAction = _particlePlayersQueue.Dequeue();
				playAction();
				// Re-queuing keeps the rotation going; with 20 emitters the 21st burst reuses
				// emitter 0.
				_particlePlayersQueue.Enqueue(playAction);
				_lastTotalTime = timestamp;
			}
			
			// Posted on every click, including throttled ones, so the sound keeps responding even
			// when no burst plays.
			SoundCoinsNGems_FadeIn();
		}

		/// <summary>
		/// Disabling the button first keeps a second click from posting the transition again.
		/// </summary>
		private void PlayClicked()
		{
			_playBtn.Disabled = true;
			
			MinigameStates_Transition();
		}

		/// <summary>
		/// Sets the new maximum, then animates from whatever value the bar shows at the moment of
		/// the call to the new value over 500 ms. Being async void, callers cannot await it or
		/// observe its failures.
		/// </summary>
		public async void SetProgress(int current, int max)
		{
			_progressBar.Numeric.Max = max;
			var currentProgressValue = _progressBar.Numeric.Value;

			await _progressBar.StartActionAsync(_progressBar.GetAnimateProgressBarValueAction(currentProgressValue, current, 500));
		}

		/// <summary>
		/// Passes the coin bounds node and the delta to the handler and waits for its task. If
		/// several handlers are subscribed, the multicast call runs all of them but only the last
		/// one's task is awaited. With no handler it completes immediately.
		/// </summary>
		public async Task CollectCoins(double delta)
		{
			if (OnCoinsReceive != null)
			{
				await OnCoinsReceive(_coinsBounds, delta);
			}
		}

		/// <summary>
		/// Level 1 shows coins, level 2 coins and gems, and level 3 adds the multiplier layout;
		/// other levels post no reward layout but still run the outro and the counters.
		/// </summary>
		public async Task SetReward(int heroLevel, HeroesClickForRewardMiniGameRewardModel rewardModel)
		{
			//remember
			_rewardModel = rewardModel;
			
			//RewardType
			switch (heroLevel)
			{
				case 1:
					Reward_Coins();
					break;
				case 2:
					Reward_CoinsGems();
					break;
				case 3:
					Reward_CoinsGemsMultiplier();
					break;
			}

			//Outro
			MinigameStates_Outro();

			//Show coins
			if (rewardModel.CoinsCount > 0)
			{
				//sound - Counter start
				SoundCounter_On();
				// Counts the coin text up to the base amount over 1000 ms; the on/off pair
				// brackets the counter sound around this animation.
				await _winCoins.StartActionAsync(_winCoins.GetAnimateLongValueAction(rewardModel.CoinsCount, 1000));
				//sound - Counter stop
				SoundCounter_Off();
			}
			
			// A multiplier of 0.5 shows "+50%". Posting "show" to the multiplier node is what lets
			// its "Multiplier" event reach MultiplierShow through the filter added in
			// OnInitialize.
			if (heroLevel == 3 && rewardModel.CoinsMultiplier > 0)
			{
				_multiplierTxt.TextLineRenderer.Text = $"+{rewardModel.CoinsMultiplier * 100}%";
				
				Multiplier_Show();
			}
		}

		/// <summary>
		/// Animates the coin text from its current value to the multiplied total. The multiplier is
		/// a bonus fraction, so 1 is added before multiplying; 1000 coins at 0.5 give 1500. Halves
		/// round to even, so 5 coins at 0.5 give 7.5, shown as 8, while 3 coins give 4.5, shown as
		/// 4.
		/// </summary>
		private async void MultiplierShow()
		{
			var multiplier = _rewardModel.CoinsMultiplier + 1;
			var multipliedCount = (long) Math.Round(_rewardModel.CoinsCount * multiplier, MidpointRounding.ToEven);
			
			//sound - Counter start
			SoundCounter_On();
			await _winCoins.StartActionAsync(_winCoins.GetAnimateLongValueAction(multipliedCount, 1000));
			//sound - Counter stop
			SoundCounter_Off();
		}

		/// <summary>
		/// Runs when the reward node emits "ShowGemsTxt" and counts the gem text up to the stored
		/// gem amount over 1000 ms, with the counter sound on for its length.
		/// </summary>
		private async void ShowGemsReward()
		{
			//sound - Counter start
			SoundCounter_On();
			await _winGems.StartActionAsync(_winGems.GetAnimateLongValueAction(_rewardModel.GemsCount, 1000));
			//sound - Counter stop
			SoundCounter_Off();
		}

		public void DisableCollectButton()
		{
			_collectBtn.Disabled = true;
		}
		#endregion

		#region Helpers

		/// <summary>
		/// The empty override means a back press does not run the base popup handling while this
		/// view is open.
		/// </summary>
		protected override void OnBackButton()
		{
		}
		
		/// <summary>
		/// Resets every particle renderer under the emitter node so each burst restarts from the
		/// beginning, then sends "show" directly to that node's state machine.
		/// </summary>
		private void RefreshParticles(ControlNode node)
		{
			//reset all particle emmiters at node
			foreach (var particle in node.FindByType<ParticleRendererNode>())
			{
				particle.Reset();
			}
			
			//show
			node.StateMachine.SendEvent(new ParamEvent<string>("show"));
		}

		/// <summary>
		/// Levels above 1 use the coin-and-gem emitters and level 1 uses the coin emitters; for
		/// example, level 2 queues "CoinsGemsParticle_0" through "CoinsGemsParticle_19" in that
		/// order.
		/// </summary>
		private void SetupParticlesQueue(int heroLevel)
		{
			string particleNameTemplate = heroLevel > 1 ? "CoinsGemsParticle_{0}" : "CoinsParticle_{0}";
			
			for (int i = 0; i < PARTICLE_EMITERS_COUNT; i++)
			{
				// itemNode is declared inside the loop, so each queued lambda captures its own
				// node rather than the last one found.
				ControlNode itemNode = _type.FindById<ControlNode>(string.Format(particleNameTemplate , i));
				
				//add
				_particlePlayersQueue.Enqueue(() => RefreshParticles(itemNode));
			}
		}
		
		#endregion
		
		#region Generated state helpers

		/// <summary>
		/// Each generated helper posts one named event to one node's state machine; the method name
		/// gives the node and the event string.
		/// </summary>
		public void MinigameStates_Intro()
		{
			this._minigameStates.PostStateMachineEvent("intro");
		}
		
		public void MinigameStates_Transition()
		{
			this._minigameStates.PostStateMachineEvent("transition");
		}
		
		public void MinigameStates_Hit()
		{
			this._minigameStates.PostStateMachineEvent("hit");
		}
		
		/// <summary>
		/// Posted by SetReward before the counters start, so the reward nodes become active as the
		/// counting begins.
		/// </summary>
		public void MinigameStates_Outro()
		{
			this._minigameStates.PostStateMachineEvent("outro");
		}
		
		public void PlayBtn_NoSoundHover()
		{
			this._playBtn.PostStateMachineEvent("noSoundHover");
		}
		
		public void PlayBtn_YesSoundHover()
		{
			this._playBtn.PostStateMachineEvent("yesSoundHover");
		}
		
		public void PlayBtn_Up()
		{
			this._playBtn.PostStateMachineEvent("up");
		}
		
		public void PlayBtn_Dis()
		{
			this._playBtn.PostStateMachineEvent("dis");
		}
		
		public void TitleType_Coins()
		{
			this._titleType.PostStateMachineEvent("coins");
		}
		
		public void TitleType_CoinsGems()
		{
			this._titleType.PostStateMachineEvent("coinsGems");
		}
		
		public void GemsTotemTypeStaticOpen_CoinsGems()
		{
			this._gemsTotemTypeStaticOpen.PostStateMachineEvent("coinsGems");
		}
		
		public void GemsTotemTypeStaticOpen_Coins()
		{
			this._gemsTotemTypeStaticOpen.PostStateMachineEvent("coins");
		}
		
		public void GemsTotemTypeStatic_CoinsGems()
		{
			this._gemsTotemTypeStatic.PostStateMachineEvent("coinsGems");
		}
		
		public void GemsTotemTypeStatic_Coins()
		{
			this._gemsTotemTypeStatic.PostStateMachineEvent("coins");
		}
		
		public void Mouth_Right_Default()
		{
			this._mouth_Right.PostStateMachineEvent("default");
		}
		
		public void Mouth_Right_Open()
		{
			this._mouth_Right.PostStateMachineEvent("open");
		}
		
		public void Mouth_Right_Close()
		{
			this._mouth_Right.PostStateMachineEvent("close");
		}
		
		public void GemsTotemType_CoinsGems()
		{
			this._gemsTotemType.PostStateMachineEvent("coinsGems");
		}
		
		public void GemsTotemType_Coins()
		{
			this._gemsTotemType.PostStateMachineEvent("coins");
		}
		
		public void HitBtn_NoSoundHover()
		{
			this._hitBtn.PostStateMachineEvent("noSoundHover");
		}
		
		public void HitBtn_YesSoundHover()
		{
			this._hitBtn.PostStateMachineEvent("yesSoundHover");
		}
		
		public void HitBtn_Up()
		{
			this._hitBtn.PostStateMachineEvent("up");
		}
		
		/// <summary>
		/// Posts reward-style events to the basket inside the progress bar.
		/// </summary>
		public void Basket_Coins()
		{
			this._basket.PostStateMachineEvent("coins");
		}
		
		public void Basket_CoinsGems()
		{
			this._basket.PostStateMachineEvent("coinsGems");
		}
		
		public void Type_Coins()
		{
			this._type.PostStateMachineEvent("coins");
		}
		
		public void Type_CoinsGems()
		{
			this._type.PostStateMachineEvent("coinsGems");
		}
		
		/// <summary>
		/// These post "show" or "hide" to single emitter nodes; the hit queue does not go through
		/// them, since RefreshParticles resets the renderers and sends "show" itself.
		/// </summary>
		public void CoinsParticle_19_Hide()
		{
			this._coinsParticle_19.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_19_Show()
		{
			this._coinsParticle_19.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_18_Hide()
		{
			this._coinsParticle_18.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_18_Show()
		{
			this._coinsParticle_18.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_17_Hide()
		{
			this._coinsParticle_17.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_17_Show()
		{
			this._coinsParticle_17.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_16_Hide()
		{
			this._coinsParticle_16.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_16_Show()
		{
			this._coinsParticle_16.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_15_Hide()
		{
			this._coinsParticle_15.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_15_Show()
		{
			this._coinsParticle_15.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_14_Hide()
		{
			this._coinsParticle_14.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_14_Show()
		{
			this._coinsParticle_14.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_13_Hide()
		{
			this._coinsParticle_13.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_13_Show()
		{
			this._coinsParticle_13.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_12_Hide()
		{
			this._coinsParticle_12.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_12_Show()
		{
			this._coinsParticle_12.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_11_Hide()
		{
			this._coinsParticle_11.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_11_Show()
		{
			this._coinsParticle_11.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_10_Hide()
		{
			this._coinsParticle_10.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_10_Show()
		{
			this._coinsParticle_10.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_9_Hide()
		{
			this._coinsParticle_9.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_9_Show()
		{
			this._coinsParticle_9.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_8_Hide()
		{
			this._coinsParticle_8.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_8_Show()
		{
			this._coinsParticle_8.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_7_Hide()
		{
			this._coinsParticle_7.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_7_Show()
		{
			this._coinsParticle_7.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_6_Hide()
		{
			this._coinsParticle_6.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_6_Show()
		{
			this._coinsParticle_6.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_5_Hide()
		{
			this._coinsParticle_5.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_5_Show()
		{
			this._coinsParticle_5.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_4_Hide()
		{
			this._coinsParticle_4.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_4_Show()
		{
			this._coinsParticle_4.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_3_Hide()
		{
			this._coinsParticle_3.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_3_Show()
		{
			this._coinsParticle_3.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_2_Hide()
		{
			this._coinsParticle_2.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_2_Show()
		{
			this._coinsParticle_2.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_1_Hide()
		{
			this._coinsParticle_1.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_1_Show()
		{
			this._coinsParticle_1.PostStateMachineEvent("show");
		}
		
		public void CoinsParticle_0_Hide()
		{
			this._coinsParticle_0.PostStateMachineEvent("hide");
		}
		
		public void CoinsParticle_0_Show()
		{
			this._coinsParticle_0.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_19_Hide()
		{
			this._coinsGemsParticle_19.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_19_Show()
		{
			this._coinsGemsParticle_19.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_18_Hide()
		{
			this._coinsGemsParticle_18.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_18_Show()
		{
			this._coinsGemsParticle_18.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_17_Hide()
		{
			this._coinsGemsParticle_17.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_17_Show()
		{
			this._coinsGemsParticle_17.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_16_Hide()
		{
			this._coinsGemsParticle_16.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_16_Show()
		{
			this._coinsGemsParticle_16.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_15_Hide()
		{
			this._coinsGemsParticle_15.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_15_Show()
		{
			this._coinsGemsParticle_15.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_14_Hide()
		{
			this._coinsGemsParticle_14.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_14_Show()
		{
			this._coinsGemsParticle_14.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_13_Hide()
		{
			this._coinsGemsParticle_13.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_13_Show()
		{
			this._coinsGemsParticle_13.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_12_Hide()
		{
			this._coinsGemsParticle_12.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_12_Show()
		{
			this._coinsGemsParticle_12.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_11_Hide()
		{
			this._coinsGemsParticle_11.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_11_Show()
		{
			this._coinsGemsParticle_11.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_10_Hide()
		{
			this._coinsGemsParticle_10.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_10_Show()
		{
			this._coinsGemsParticle_10.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_9_Hide()
		{
			this._coinsGemsParticle_9.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_9_Show()
		{
			this._coinsGemsParticle_9.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_8_Hide()
		{
			this._coinsGemsParticle_8.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_8_Show()
		{
			this._coinsGemsParticle_8.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_7_Hide()
		{
			this._coinsGemsParticle_7.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_7_Show()
		{
			this._coinsGemsParticle_7.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_6_Hide()
		{
			this._coinsGemsParticle_6.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_6_Show()
		{
			this._coinsGemsParticle_6.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_5_Hide()
		{
			this._coinsGemsParticle_5.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_5_Show()
		{
			this._coinsGemsParticle_5.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_4_Hide()
		{
			this._coinsGemsParticle_4.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_4_Show()
		{
			this._coinsGemsParticle_4.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_3_Hide()
		{
			this._coinsGemsParticle_3.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_3_Show()
		{
			this._coinsGemsParticle_3.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_2_Hide()
		{
			this._coinsGemsParticle_2.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_2_Show()
		{
			this._coinsGemsParticle_2.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_1_Hide()
		{
			this._coinsGemsParticle_1.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_1_Show()
		{
			this._coinsGemsParticle_1.PostStateMachineEvent("show");
		}
		
		public void CoinsGemsParticle_0_Hide()
		{
			this._coinsGemsParticle_0.PostStateMachineEvent("hide");
		}
		
		public void CoinsGemsParticle_0_Show()
		{
			this._coinsGemsParticle_0.PostStateMachineEvent("show");
		}
		
		/// <summary>
		/// SetReward picks one of these three by hero level.
		/// </summary>
		public void Reward_Coins()
		{
			this._reward.PostStateMachineEvent("coins");
		}
		
		public void Reward_CoinsGems()
		{
			this._reward.PostStateMachineEvent("coinsGems");
		}
		
		public void Reward_CoinsGemsMultiplier()
		{
			this._reward.PostStateMachineEvent("coinsGemsMultiplier");
		}
		
		public void CollectBtn_NoSoundHover()
		{
			this._collectBtn.PostStateMachineEvent("noSoundHover");
		}
		
		public void CollectBtn_YesSoundHover()
		{
			this._collectBtn.PostStateMachineEvent("yesSoundHover");
		}
		
		public void CollectBtn_Up()
		{
			this._collectBtn.PostStateMachineEvent("up");
		}
		
		/// <summary>
		/// Multiplier_Show is posted by SetReward only for level 3 with a positive multiplier.
		/// </summary>
		public void Multiplier_Hide()
		{
			this._multiplier.PostStateMachineEvent("hide");
		}
		
		public void Multiplier_Show()
		{
			this._multiplier.PostStateMachineEvent("show");
		}
		
		/// <summary>
		/// Setup picks one of these two by hero level.
		/// </summary>
		public void RewardType_Coins()
		{
			this._rewardType.PostStateMachineEvent("coins");
		}
		
		public void RewardType_CoinsAndGems()
		{
			this._rewardType.PostStateMachineEvent("coinsAndGems");
		}
		
		/// <summary>
		/// SoundCounter_On and SoundCounter_Off bracket each counter animation in SetReward,
		/// MultiplierShow and ShowGemsReward.
		/// </summary>
		public void SoundCounter_Off()
		{
			this._soundCounter.PostStateMachineEvent("off");
		}
		
		public void SoundCounter_On()
		{
			this._soundCounter.PostStateMachineEvent("on");
		}
		
		public void SoundCoinsNGems_Off()
		{
			this._soundCoinsNGems.PostStateMachineEvent("off");
		}
		
		/// <summary>
		/// Posted by HitClicked on every click.
		/// </summary>
		public void SoundCoinsNGems_FadeIn()
		{
			this._soundCoinsNGems.PostStateMachineEvent("fadeIn");
		}
		
		public void SoundCoinsNGems_FadeOut()
		{
			this._soundCoinsNGems.PostStateMachineEvent("fadeOut");
		}

		#endregion
		
		#region Hierarchy nodes initialization.

		/// <summary>
		/// Initializes the hierarchy nodes if the scene was connected to the view.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Top-level nodes are looked up in the whole scene and the rest in nested scopes, so
			// each parent field must be assigned before its children are searched.
			_minigameStates = this._sceneObject.FindById<ControlNode>("MinigameStates");
			_rewardType = this._sceneObject.FindById<ControlNode>("rewardType");
			_coinsBounds = this._sceneObject.FindById<ControlNode>("CoinsBounds");
			_soundCounter = this._sceneObject.FindById<ControlNode>("soundCounter");
			_soundCoinsNGems = this._sceneObject.FindById<ControlNode>("soundCoinsNGems");
			// Most game nodes live under MinigameStates, which is why it is assigned above.
			_lionPlaceholder = this._minigameStates.FindById<ContainerNode>("LionPlaceholder");
			_playBtn = this._minigameStates.FindById<ButtonNode>("PlayBtn");
			_titleType = this._minigameStates.FindById<ControlNode>("TitleType");
			_gemsTotemTypeStaticOpen = this._minigameStates.FindById<ControlNode>("GemsTotemTypeStaticOpen");
			_gemsTotemTypeStatic = this._minigameStates.FindById<ControlNode>("GemsTotemTypeStatic");
			_mouth_Right = this._minigameStates.FindById<ControlNode>("Mouth_Right");
			_gemsTotemType = this._minigameStates.FindById<ControlNode>("GemsTotemType");
			_timerTxt = this._minigameStates.FindById<MultilineBitmapTextNode>("TimerTxt");
			_hitBtn = this._minigameStates.FindById<ButtonNode>("HitBtn");
			_transitionEnd = this._minigameStates.FindById<ContainerNode>("TransitionEnd");
			_progressBar = this._minigameStates.FindById<ProgressBarNode>("ProgressBar");
			_type = this._minigameStates.FindById<ControlNode>("Type");
			_reward = this._minigameStates.FindById<ControlNode>("Reward");
			_multiplier = this._minigameStates.FindById<ControlNode>("multiplier");
			// The basket is a child of the progress bar, so this lookup depends on the line that
			// assigns _progressBar.
			_basket = this._progressBar.FindById<ControlNode>("Basket");
			// The emitters are searched under Type; SetupParticlesQueue looks up these same ids
			// again at run time to build the burst queue.
			_coinsParticle_19 = this._type.FindById<ControlNode>("CoinsParticle_19");
			_coinsParticle_18 = this._type.FindById<ControlNode>("CoinsParticle_18");
			_coinsParticle_17 = this._type.FindById<ControlNode>("CoinsParticle_17");
			_coinsParticle_16 = this._type.FindById<ControlNode>("CoinsParticle_16");
			_coinsParticle_15 = this._type.FindById<ControlNode>("CoinsParticle_15");
			_coinsParticle_14 = this._type.FindById<ControlNode>("CoinsParticle_14");
			_coinsParticle_13 = this._type.FindById<ControlNode>("CoinsParticle_13");
			_coinsParticle_12 = this._type.FindById<ControlNode>("CoinsParticle_12");
			_coinsParticle_11 = this._type.FindById<ControlNode>("CoinsParticle_11");
			_coinsParticle_10 = this._type.FindById<ControlNode>("CoinsParticle_10");
			_coinsParticle_9 = this._type.FindById<ControlNode>("CoinsParticle_9");
			_coinsParticle_8 = this._type.FindById<ControlNode>("CoinsParticle_8");
			_coinsParticle_7 = this._type.FindById<ControlNode>("CoinsParticle_7");
			_coinsParticle_6 = this._type.FindById<ControlNode>("CoinsParticle_6");
			_coinsParticle_5 = this._type.FindById<ControlNode>("CoinsParticle_5");
			_coinsParticle_4 = this._type.FindById<ControlNode>("CoinsParticle_4");
			_coinsParticle_3 = this._type.FindById<ControlNode>("CoinsParticle_3");
			_coinsParticle_2 = this._type.FindById<ControlNode>("CoinsParticle_2");
			_coinsParticle_1 = this._type.FindById<ControlNode>("CoinsParticle_1");
			_coinsParticle_0 = this._type.FindById<ControlNode>("CoinsParticle_0");
			_coinsGemsParticle_19 = this._type.FindById<ControlNode>("CoinsGemsParticle_19");
			_coinsGemsParticle_18 = this._type.FindById<ControlNode>("CoinsGemsParticle_18");
			_coinsGemsParticle_17 = this._type.FindById<ControlNode>("CoinsGemsParticle_17");
			_coinsGemsParticle_16 = this._type.FindById<ControlNode>("CoinsGemsParticle_16");
			_coinsGemsParticle_15 = this._type.FindById<ControlNode>("CoinsGemsParticle_15");
			_coinsGemsParticle_14 = this._type.FindById<ControlNode>("CoinsGemsParticle_14");
			_coinsGemsParticle_13 = this._type.FindById<ControlNode>("CoinsGemsParticle_13");
			_coinsGemsParticle_12 = this._type.FindById<ControlNode>("CoinsGemsParticle_12");
			_coinsGemsParticle_11 = this._type.FindById<ControlNode>("CoinsGemsParticle_11");
			_coinsGemsParticle_10 = this._type.FindById<ControlNode>("CoinsGemsParticle_10");
			_coinsGemsParticle_9 = this._type.FindById<ControlNode>("CoinsGemsParticle_9");
			_coinsGemsParticle_8 = this._type.FindById<ControlNode>("CoinsGemsParticle_8");
			_coinsGemsParticle_7 = this._type.FindById<ControlNode>("CoinsGemsParticle_7");
			_coinsGemsParticle_6 = this._type.FindById<ControlNode>("CoinsGemsParticle_6");
			_coinsGemsParticle_5 = this._type.FindById<ControlNode>("CoinsGemsParticle_5");
			_coinsGemsParticle_4 = this._type.FindById<ControlNode>("CoinsGemsParticle_4");
			_coinsGemsParticle_3 = this._type.FindById<ControlNode>("CoinsGemsParticle_3");
			_coinsGemsParticle_2 = this._type.FindById<ControlNode>("CoinsGemsParticle_2");
			_coinsGemsParticle_1 = this._type.FindById<ControlNode>("CoinsGemsParticle_1");
			_coinsGemsParticle_0 = this._type.FindById<ControlNode>("CoinsGemsParticle_0");
			// Reward texts and the collect button are children of Reward, and the multiplier text
			// is a child of the multiplier node.
			_winCoins = this._reward.FindById<BitmapTextNode>("WinCoins");
			_collectBtn = this._reward.FindById<ButtonNode>("CollectBtn");
			_winGems = this._reward.FindById<BitmapTextNode>("WinGems");
			_multiplierTxt = this._multiplier.FindById<BitmapTextNode>("multiplierTxt");
			// The base call comes after every field is assigned.
			base.InitializeComponents();
		}
		
		#endregion
	}
}
