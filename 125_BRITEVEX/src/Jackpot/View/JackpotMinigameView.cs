/*
 * Drives the jackpot minigame scene: it binds scene nodes by ID, passes step data to an array of
 * wheel objects and plays the stop sequence, in which one wheel's result can hand control to the
 * next wheel. The expected order is SetSteps, then Show, then Run, then an awaited Stop with one
 * id per wheel stop. Stop keeps stopping wheels while each result is a go-to-step, and runs a
 * lock-breaking transition between wheels. Most members are one-line wrappers that post a named
 * event to a node's state machine. The awaited form of those posts is used where one animation
 * must end before the next begins, and _currentWheel moves forward only once a transition has
 * finished.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;

namespace BRITEVEX.Jackpot.View
{
	/// <summary>
	/// Binds the class to the scene object at this resource path, built through
	/// ScreenConstructor.Initialize for the HD scene version. The ID lookups in
	/// InitializeComponents search inside that scene.
	/// </summary>
	[SceneResourceAttribute(
		"Jackpot/Minigame/sceneMinigame@.object",
		ScreenConstructor.Initialize,
		ContentSystem.Scenes.SceneVersion.Hd
	)]
	public class JackpotMinigameView : UIControlV3
	{
		/// <summary>
		/// Wheels in step order: index 0 is step 1, and SetSteps, Run and HandleOption all turn a
		/// 1-based step number into an index by subtracting one.
		/// </summary>
		private readonly JackpotWheel[] _wheels;
		/// <summary>
		/// The wheel that StopAt, Select_Fly, CleanSector and Complete act on. Run sets it to the
		/// first wheel, and HandleOption moves it only after a transition has finished.
		/// </summary>
		private JackpotWheel _currentWheel;
		private readonly ObjectPool<JackpotWheelSector> _sectorPool;
		/// <summary>
		/// Pools from the last SetSteps call; Jackpot reads its entries with the 1-based pool
		/// number from an option's value.
		/// </summary>
		private JackpotPool[] _pools;
		public readonly JackpotBgMusic Music;
		private readonly SoundPlayerNode _applause;
		private readonly SoundPlayerNode _lockShake;

		/// <summary>
		/// Raised from OnSpinButtonClicked before that handler mutes the crowd voice and disables
		/// the first spin button.
		/// </summary>
		public event Action SpinClick;

		/// <summary>
		/// The fields below are assigned in InitializeComponents from scene node IDs, and the
		/// wrapper methods post events to them.
		/// </summary>
		public ControlNode _rootAnimation;
		public ControlNode _applauseBox;
		public ControlNode _spinVoiceBox;
		public ControlNode _lockShakingSoundBox;
		public ControlNode _crowdSpinVoiceBox;
		public ControlNode _wheel1;
		public ControlNode _wheelAnimation1;
		public ControlNode _wheel2;
		public ControlNode _wheelAnimation2;
		public ControlNode _wheel3;
		public ControlNode _wheelAnimation3;
		public ControlNode _sector;
		public ButtonNode _skipBtn;
		/// <summary>
		/// Collections from FindAllById, so each can hold several sprites that share the same ID.
		/// </summary>
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl3;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl6;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl9;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl12;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl15;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl18;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl21;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl24;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl27;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl30;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl34;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl37;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl40;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl43;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl46;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl49;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl52;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl55;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl58;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl61;
		public System.Collections.Generic.IReadOnlyCollection<SpriteNode> _rootAnimationl64;
		/// <summary>
		/// Labels inside the sector node; Jackpot writes the pool name into the one that matches
		/// the pool type before it posts that type's sector event.
		/// </summary>
		public BitmapTextNode _majorTxt;
		public BitmapTextNode _grandTxt;
		public BitmapTextNode _superTxt;
		public BitmapTextNode _minorTxt;
		public ControlNode _wheelAnimation1lock_shake;
		public ControlNode _wheelAnimation2lock_shake;
		public ControlNode _wheelAnimation3lock_shake;
		public ControlNode _wheelAnimation1lockNum;
		public ControlNode _wheelAnimation2lockNum;
		public ControlNode _wheelAnimation3lockNum;
		public ControlNode _wheelAnimation1lock_glow;
		public ControlNode _wheelAnimation2lock_glow;
		public ControlNode _wheelAnimation3lock_glow;
		public ButtonNode _wheelAnimation1SpinButton;
		public ButtonNode _wheelAnimation2SpinButton;
		public ButtonNode _wheelAnimation3SpinButton;
		public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _wheelAnimation1txtCompleted;
		public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _wheelAnimation2txtCompleted;
		public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _wheelAnimation3txtCompleted;
		public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _skipBtntxtSkip;
		public ControlNode _wheelAnimation1lock_shakelock;
		public ControlNode _wheelAnimation2lock_shakelock;
		public ControlNode _wheelAnimation3lock_shakelock;

		/// <summary>
		/// Jumps the intro straight to its finished state. It disables the skip button, posts the
		/// finished events for the intro wheels and background, fades the skip button out, marks
		/// the first wheel and its spin button as finished, finishes lock-in on wheels 2 and 3, and
		/// then tells every wheel that its sectors are finished.
		/// </summary>
		private void OnSkipBtnOnClicked()
		{
			_skipBtn.Disabled = true;

			RootAnimation_ShowFinishedIntroWheels();
			RootAnimation_ShowFinishedIntroBg();
			RootAnimation_ShowSkipBtnFadeOut();

			WheelAnimation1_FirstWheelFinished();
			WheelAnimation1SpinButton_FirstWheelFinished();

			WheelAnimation2_LockInFinished();
			WheelAnimation3_LockInFinished();

			foreach (var wheel in _wheels)
				wheel.SectorsFinished();
		}

		/// <summary>
		/// Asks every wheel to show its sectors and passes the reload flag through unchanged.
		/// </summary>
		public void Show(bool reload = false)
		{
			foreach (var wheel in _wheels)
				wheel.ShowSectors(reload);
		}

		/// <summary>
		/// Mutes the music box, stops the applause player and mutes the spin voice box.
		/// </summary>
		public void StopSounds()
		{
			Music.MusicBox_Mute();
			_applause.Player.Stop();
			SpinVoiceBox_Mute();
		}

		/// <summary>
		/// Puts the view back in the ready-to-spin state. Every wheel is reset, the arrow is shown,
		/// the crowd voice plays and the first wheel's spin button is enabled again, the same steps
		/// EnableSpin takes in a different order.
		/// </summary>
		public void Reset()
		{
			foreach (var wheel in _wheels)
				wheel.Reset();

			RootAnimation_ArrowAppearance();
			
			CrowdSpinVoiceBox_Play();

			_wheelAnimation1SpinButton.Disabled = false;
		}

		/// <summary>
		/// Must be called before Stop, because Stop reads _currentWheel and that field is only set
		/// here or during a transition.
		/// </summary>
		public void Run()
		{
			_currentWheel = _wheels[0];
			_currentWheel.Run();
		}

		/// <summary>
		/// Returns true only when there is exactly one step per wheel and every wheel accepts its
		/// sectors. On a count mismatch no wheel is touched. All stops at the first wheel that
		/// rejects its options, so later wheels keep their old sectors. For example, step_number 2
		/// fills _wheels[1].
		/// </summary>
		public bool SetSteps(JackpotMinigameStep[] steps, JackpotPool[] pools, JackpotPoolType[] notEligiblePools)
		{
			// Stored before the check so that Jackpot can resolve pool numbers even when SetSteps
			// returns false.
			_pools = pools;
			return steps.Length == _wheels.Length && steps.All(t => _wheels[t.step_number - 1].SetSectors(t.options, _pools, notEligiblePools));
		}

		public void DeinitializeMusic()
		{
			Music.Deinitialize();
			(Music.Parent as ContainerNode).RemoveChild(Music);
		}

		/// <summary>
		/// The base class is disposed first; the sector pool and the music node are released only
		/// on an explicit dispose, not during finalization.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				_sectorPool.Dispose();
				Music.Dispose();
			}
		}

		/// <summary>
		/// Stops wheels one by one with the given ids and returns the option where the chain ended.
		/// For example, with ids [a, b], the first wheel stops at a. If that option is a go-to-step
		/// with value 2, HandleOption plays the move to the second wheel and makes it current, and
		/// the loop then stops that wheel at b.
		/// </summary>
		public async Task<JackpotMinigameOption> Stop(long[] stepIds)
		{
			int stepIndex = 0;
			JackpotMinigameOption option;
			
			do
			{
				// Each id is used by whichever wheel is current at that point, so ids must be
				// listed in the order the wheels will be reached.
				option = await _currentWheel.StopAt(stepIds[stepIndex]);
				await HandleOption(option);
				stepIndex++;
			} while (option != null && option.SectorType() == JackpotSectorType.GoToStep && stepIndex < stepIds.Length);

			return option;
		}

		/// <summary>
		/// Sector types not listed here, including any multiplier variants other than
		/// WinMultiplier, do nothing.
		/// </summary>
		private async Task HandleOption(JackpotMinigameOption option)
		{
			switch (option.SectorType())
			{
				case JackpotSectorType.GoToStep:
					// The option value is a 1-based wheel number. A value at or beyond the wheel
					// count skips the transition and leaves the current wheel in place.
					var step = (int)option.value - 1;
					if (step < _wheels.Length)
					{
						var nextWheel = _wheels[step];
						// The target wheel's border starts flashing before the transition, so it
						// flashes during the whole lock animation.
						nextWheel.BorderLights_ShowSimpleFlashing();
						await GoToStep(option, step);
						// _currentWheel is replaced only after GoToStep, because the transition
						// methods call Select_Fly, CleanSector and Complete on the wheel that is
						// being left.
						_currentWheel = nextWheel;
						_currentWheel.Run();
					}
					break;
				case JackpotSectorType.WinMultiplier:
					await _currentWheel.PlayCompensationAnimation();
					break;
				// The selection is set to fly while the jackpot sector animation plays, and
				// emptied once it has ended.
				case JackpotSectorType.WinJackpot:
					_currentWheel.Select_Fly();
					await Jackpot(option);
					_currentWheel.Select_Empty();
					break;
			}
		}

		/// <summary>
		/// Picks the animation by index of the target wheel: 1 is the second wheel and 2 the third.
		/// Any other index returns a finished task at once, so the wheel switch in HandleOption
		/// happens without an animation.
		/// </summary>
		private Task GoToStep(JackpotMinigameOption option, int step)
		{
			switch (step)
			{
				case 1:
					return MoveFromFirstWheelToSecond(option);
				case 2:
					return MoveFromSecondWheelToThird(option);
				default:
					return TaskUtils.CompletedTask;
			}
		}

		/// <summary>
		/// Follows the same order as MoveFromFirstWheelToSecond, but uses the medium sector events,
		/// the third wheel's lock and the second light.
		/// </summary>
		private async Task MoveFromSecondWheelToThird(JackpotMinigameOption option)
		{
			// The lock-shake sound starts here and is only stopped after the fly animation has
			// ended, so it covers the whole transition.
			_lockShake.Player.Play();
			WheelAnimation3lock_shake_Shake();
			Music.MusicBox_PlayKeyWinMusic();
			_currentWheel.Select_Fly();

			// Awaited so that the sector animation shows the chosen sector before CleanSector
			// clears it from the wheel.
			await _sector.PostStateMachineEventAsync("medium");
			_currentWheel.CleanSector(option);

			await _sector.PostStateMachineEventAsync("medium2");
			// The fly task is kept and not awaited yet, so the fade, light, lock and root
			// animation below run while the sector is flying.
			var mediumFly = _sector.PostStateMachineEventAsync("mediumFly");

			WheelAnimation2_FadeToGraySmallSpinBtn();
			RootAnimation_ShowSecondLight();
			WheelAnimation3_Locked();

			await _rootAnimation.PostStateMachineEventAsync("showAnimation3");
			// The old wheel is completed only after the root animation reveals the next wheel.
			_currentWheel.Complete();

			// Waiting here makes sure the sector has landed before the shake sound stops and the
			// lock explodes.
			await mediumFly;
			_lockShake.Player.Stop();
			await _wheelAnimation3.PostStateMachineEventAsync("lockExplode2");
		}

		/// <summary>
		/// The transition from the first wheel to the second. The old wheel's sector goes through
		/// the small, small2 and smallFly events, while the second wheel's lock shakes and is
		/// locked. The lock explodes only after both the root animation and the fly have finished.
		/// </summary>
		private async Task MoveFromFirstWheelToSecond(JackpotMinigameOption option)
		{
			_lockShake.Player.Play();
			WheelAnimation2lock_shake_Shake();
			Music.MusicBox_PlayKeyWinMusic();
			RootAnimation_Sector();
			_currentWheel.Select_Fly();

			await _sector.PostStateMachineEventAsync("small");
			_currentWheel.CleanSector(option);

			await _sector.PostStateMachineEventAsync("small2");
			// Started without waiting, so the spin-button fade, first light, lock and
			// showAnimation2 run at the same time as the fly.
			var smallFly = _sector.PostStateMachineEventAsync("smallFly");

			WheelAnimation1_FadeToGrayBigSpinBtn();
			RootAnimation_ShowFirstLight();
			WheelAnimation2_Locked();

			await _rootAnimation.PostStateMachineEventAsync("showAnimation2");
			_currentWheel.Complete();

			await smallFly;
			_lockShake.Player.Stop();
			await _wheelAnimation2.PostStateMachineEventAsync("lockExplode");
		}

		/// <summary>
		/// The option value is a 1-based pool number: value 1 reads _pools[0]. An out-of-range
		/// number, or a pool type outside the four listed, returns a finished task with no
		/// animation.
		/// </summary>
		private Task Jackpot(JackpotMinigameOption option)
		{
			var pool = (int)option.value - 1;
			if (pool < _pools.Length)
			{
				var jackpotPool = _pools[pool];
				switch (jackpotPool.Type)
				{
					case JackpotPoolType.Minor:
						_minorTxt.TextLineRenderer.Text = jackpotPool.Name;
						return _sector.PostStateMachineEventAsync("jackpotMinor");
					case JackpotPoolType.Major:
						_majorTxt.TextLineRenderer.Text = jackpotPool.Name;
						return _sector.PostStateMachineEventAsync("jackpotMajor");
					case JackpotPoolType.Grand:
						_grandTxt.TextLineRenderer.Text = jackpotPool.Name;
						return _sector.PostStateMachineEventAsync("jackpotGrand");
					case JackpotPoolType.Super:
						_superTxt.TextLineRenderer.Text = jackpotPool.Name;
						return _sector.PostStateMachineEventAsync("jackpotSuper");
				}
			}
			
			return TaskUtils.CompletedTask;
		}

		/// <summary>
		/// Each wrapper below posts one named event to a single node's state machine without
		/// waiting for it. The names must match the events defined in the scene, and the awaitable
		/// posts in the transition methods use the same event names.
		/// </summary>
		public void RootAnimation_ShowSkipBtnFadeIn()
		{
			this._rootAnimation.PostStateMachineEvent(@"ShowSkipBtnFadeIn");
		}
		
		public void RootAnimation_ShowSkipBtnFadeOut()
		{
			this._rootAnimation.PostStateMachineEvent(@"ShowSkipBtnFadeOut");
		}
		
		public void RootAnimation_DefaultSector()
		{
			this._rootAnimation.PostStateMachineEvent(@"defaultSector");
		}
		
		public void RootAnimation_Sector()
		{
			this._rootAnimation.PostStateMachineEvent(@"Sector");
		}
		
		public void RootAnimation_DefaultArrow()
		{
			this._rootAnimation.PostStateMachineEvent(@"defaultArrow");
		}
		
		public void RootAnimation_ArrowAppearance()
		{
			this._rootAnimation.PostStateMachineEvent(@"arrow_appearance");
		}
		
		public void RootAnimation_ArrowDisappearance()
		{
			this._rootAnimation.PostStateMachineEvent(@"arrow_disappearance");
		}
		
		public void RootAnimation_Default()
		{
			this._rootAnimation.PostStateMachineEvent(@"default");
		}
		
		public void RootAnimation_ShowAnimation1()
		{
			this._rootAnimation.PostStateMachineEvent(@"showAnimation1");
		}
		
		public void RootAnimation_ShowAnimation2()
		{
			this._rootAnimation.PostStateMachineEvent(@"showAnimation2");
		}
		
		public void RootAnimation_ShowAnimation3()
		{
			this._rootAnimation.PostStateMachineEvent(@"showAnimation3");
		}
		
		public void RootAnimation_ShowFinishedIntroWheels()
		{
			this._rootAnimation.PostStateMachineEvent(@"ShowFinishedIntroWheels");
		}
		
		public void RootAnimation_ShowBG()
		{
			this._rootAnimation.PostStateMachineEvent(@"showBG");
		}
		
		public void RootAnimation_ShowFirstLight()
		{
			this._rootAnimation.PostStateMachineEvent(@"ShowFirstLight");
		}
		
		public void RootAnimation_ShowSecondLight()
		{
			this._rootAnimation.PostStateMachineEvent(@"ShowSecondLight");
		}
		
		public void RootAnimation_ShowFinishedIntroBg()
		{
			this._rootAnimation.PostStateMachineEvent(@"ShowFinishedIntroBg");
		}
		
		/// <summary>
		/// The Wheel nodes and the WheelAnimation nodes are separate state machines with some event
		/// names in common, for example default and lockIn.
		/// </summary>
		public void Wheel1_Default()
		{
			this._wheel1.PostStateMachineEvent(@"default");
		}
		
		public void Wheel1_LockIn()
		{
			this._wheel1.PostStateMachineEvent(@"lockIn");
		}
		
		public void WheelAnimation1_DefaultLine()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"defaultLine");
		}
		
		public void WheelAnimation1_BlueRibbon()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"blueRibbon");
		}
		
		public void WheelAnimation1_PinkRibbon()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"pinkRibbon");
		}
		
		public void WheelAnimation1_Default()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"default");
		}
		
		public void WheelAnimation1_LockIn()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"lockIn");
		}
		
		public void WheelAnimation1_LockedWait()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"lockedWait");
		}
		
		public void WheelAnimation1_Locked()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"locked");
		}
		
		public void WheelAnimation1_LockExplode()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"lockExplode");
		}
		
		public void WheelAnimation1_FirstWheelStart()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"firstWheelStart");
		}
		
		public void WheelAnimation1_LockExplode2()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"lockExplode2");
		}
		
		public void WheelAnimation1_FadeToGrayBigSpinBtn()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"FadeToGrayBigSpinBtn");
		}
		
		public void WheelAnimation1_FadeToGraySmallSpinBtn()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"FadeToGraySmallSpinBtn");
		}
		
		public void WheelAnimation1_LockInFinished()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"lockInFinished");
		}
		
		public void WheelAnimation1_FirstWheelFinished()
		{
			this._wheelAnimation1.PostStateMachineEvent(@"firstWheelFinished");
		}
		
		/// <summary>
		/// The lock_shake, lock, lockNum and lock_glow nodes are looked up inside each wheel
		/// animation, so these events only affect that wheel's lock.
		/// </summary>
		public void WheelAnimation1lock_shake_Default()
		{
			this._wheelAnimation1lock_shake.PostStateMachineEvent(@"default");
		}
		
		public void WheelAnimation1lock_shake_Shake()
		{
			this._wheelAnimation1lock_shake.PostStateMachineEvent(@"shake");
		}
		
		public void WheelAnimation1lock_shakelock_Pink()
		{
			this._wheelAnimation1lock_shakelock.PostStateMachineEvent(@"pink");
		}
		
		public void WheelAnimation1lock_shakelock_Blue()
		{
			this._wheelAnimation1lock_shakelock.PostStateMachineEvent(@"blue");
		}
		
		public void WheelAnimation1lockNum_Two()
		{
			this._wheelAnimation1lockNum.PostStateMachineEvent(@"two");
		}
		
		public void WheelAnimation1lockNum_Three()
		{
			this._wheelAnimation1lockNum.PostStateMachineEvent(@"three");
		}
		
		public void WheelAnimation1lock_glow_Pink()
		{
			this._wheelAnimation1lock_glow.PostStateMachineEvent(@"pink");
		}
		
		public void WheelAnimation1lock_glow_Blue()
		{
			this._wheelAnimation1lock_glow.PostStateMachineEvent(@"blue");
		}
		
		public void WheelAnimation1SpinButton_Intro()
		{
			this._wheelAnimation1SpinButton.PostStateMachineEvent(@"intro");
		}
		
		public void WheelAnimation1SpinButton_Up()
		{
			this._wheelAnimation1SpinButton.PostStateMachineEvent(@"up");
		}
		
		public void WheelAnimation1SpinButton_FirstWheelFinished()
		{
			this._wheelAnimation1SpinButton.PostStateMachineEvent(@"firstWheelFinished");
		}
		
		public void Wheel2_Default()
		{
			this._wheel2.PostStateMachineEvent(@"default");
		}
		
		public void Wheel2_LockIn()
		{
			this._wheel2.PostStateMachineEvent(@"lockIn");
		}
		
		public void WheelAnimation2_DefaultLine()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"defaultLine");
		}
		
		public void WheelAnimation2_BlueRibbon()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"blueRibbon");
		}
		
		public void WheelAnimation2_PinkRibbon()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"pinkRibbon");
		}
		
		public void WheelAnimation2_Default()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"default");
		}
		
		public void WheelAnimation2_LockIn()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"lockIn");
		}
		
		public void WheelAnimation2_LockedWait()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"lockedWait");
		}
		
		public void WheelAnimation2_Locked()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"locked");
		}
		
		public void WheelAnimation2_LockExplode()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"lockExplode");
		}
		
		public void WheelAnimation2_FirstWheelStart()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"firstWheelStart");
		}
		
		public void WheelAnimation2_LockExplode2()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"lockExplode2");
		}
		
		public void WheelAnimation2_FadeToGrayBigSpinBtn()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"FadeToGrayBigSpinBtn");
		}
		
		public void WheelAnimation2_FadeToGraySmallSpinBtn()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"FadeToGraySmallSpinBtn");
		}
		
		public void WheelAnimation2_LockInFinished()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"lockInFinished");
		}
		
		public void WheelAnimation2_FirstWheelFinished()
		{
			this._wheelAnimation2.PostStateMachineEvent(@"firstWheelFinished");
		}
		
		public void WheelAnimation2lock_shake_Default()
		{
			this._wheelAnimation2lock_shake.PostStateMachineEvent(@"default");
		}
		
		public void WheelAnimation2lock_shake_Shake()
		{
			this._wheelAnimation2lock_shake.PostStateMachineEvent(@"shake");
		}
		
		public void WheelAnimation2lock_shakelock_Pink()
		{
			this._wheelAnimation2lock_shakelock.PostStateMachineEvent(@"pink");
		}
		
		public void WheelAnimation2lock_shakelock_Blue()
		{
			this._wheelAnimation2lock_shakelock.PostStateMachineEvent(@"blue");
		}
		
		public void WheelAnimation2lockNum_Two()
		{
			this._wheelAnimation2lockNum.PostStateMachineEvent(@"two");
		}
		
		public void WheelAnimation2lockNum_Three()
		{
			this._wheelAnimation2lockNum.PostStateMachineEvent(@"three");
		}
		
		public void WheelAnimation2lock_glow_Pink()
		{
			this._wheelAnimation2lock_glow.PostStateMachineEvent(@"pink");
		}
		
		public void WheelAnimation2lock_glow_Blue()
		{
			this._wheelAnimation2lock_glow.PostStateMachineEvent(@"blue");
		}
		
		public void WheelAnimation2SpinButton_Intro()
		{
			this._wheelAnimation2SpinButton.PostStateMachineEvent(@"intro");
		}
		
		public void WheelAnimation2SpinButton_Up()
		{
			this._wheelAnimation2SpinButton.PostStateMachineEvent(@"up");
		}
		
		public void WheelAnimation2SpinButton_FirstWheelFinished()
		{
			this._wheelAnimation2SpinButton.PostStateMachineEvent(@"firstWheelFinished");
		}
		
		public void Wheel3_Default()
		{
			this._wheel3.PostStateMachineEvent(@"default");
		}
		
		public void Wheel3_LockIn()
		{
			this._wheel3.PostStateMachineEvent(@"lockIn");
		}
		
		public void WheelAnimation3_DefaultLine()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"defaultLine");
		}
		
		public void WheelAnimation3_BlueRibbon()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"blueRibbon");
		}
		
		public void WheelAnimation3_PinkRibbon()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"pinkRibbon");
		}
		
		public void WheelAnimation3_Default()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"default");
		}
		
		public void WheelAnimation3_LockIn()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"lockIn");
		}
		
		public void WheelAnimation3_LockedWait()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"lockedWait");
		}
		
		public void WheelAnimation3_Locked()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"locked");
		}
		
		public void WheelAnimation3_LockExplode()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"lockExplode");
		}
		
		public void WheelAnimation3_FirstWheelStart()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"firstWheelStart");
		}
		
		public void WheelAnimation3_LockExplode2()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"lockExplode2");
		}
		
		public void WheelAnimation3_FadeToGrayBigSpinBtn()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"FadeToGrayBigSpinBtn");
		}
		
		public void WheelAnimation3_FadeToGraySmallSpinBtn()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"FadeToGraySmallSpinBtn");
		}
		
		public void WheelAnimation3_LockInFinished()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"lockInFinished");
		}
		
		public void WheelAnimation3_FirstWheelFinished()
		{
			this._wheelAnimation3.PostStateMachineEvent(@"firstWheelFinished");
		}
		
		public void WheelAnimation3lock_shake_Default()
		{
			this._wheelAnimation3lock_shake.PostStateMachineEvent(@"default");
		}
		
		public void WheelAnimation3lock_shake_Shake()
		{
			this._wheelAnimation3lock_shake.PostStateMachineEvent(@"shake");
		}
		
		public void WheelAnimation3lock_shakelock_Pink()
		{
			this._wheelAnimation3lock_shakelock.PostStateMachineEvent(@"pink");
		}
		
		public void WheelAnimation3lock_shakelock_Blue()
		{
			this._wheelAnimation3lock_shakelock.PostStateMachineEvent(@"blue");
		}
		
		public void WheelAnimation3lockNum_Two()
		{
			this._wheelAnimation3lockNum.PostStateMachineEvent(@"two");
		}
		
		public void WheelAnimation3lockNum_Three()
		{
			this._wheelAnimation3lockNum.PostStateMachineEvent(@"three");
		}
		
		public void WheelAnimation3lock_glow_Pink()
		{
			this._wheelAnimation3lock_glow.PostStateMachineEvent(@"pink");
		}
		
		public void WheelAnimation3lock_glow_Blue()
		{
			this._wheelAnimation3lock_glow.PostStateMachineEvent(@"blue");
		}
		
		public void WheelAnimation3SpinButton_Intro()
		{
			this._wheelAnimation3SpinButton.PostStateMachineEvent(@"intro");
		}
		
		public void WheelAnimation3SpinButton_Up()
		{
			this._wheelAnimation3SpinButton.PostStateMachineEvent(@"up");
		}
		
		public void WheelAnimation3SpinButton_FirstWheelFinished()
		{
			this._wheelAnimation3SpinButton.PostStateMachineEvent(@"firstWheelFinished");
		}
		
		/// <summary>
		/// Sector events used in pairs by the transitions: the plain and 2 events are awaited one
		/// after the other, and the Fly event runs alongside other animations.
		/// </summary>
		public void Sector_Small()
		{
			this._sector.PostStateMachineEvent(@"small");
		}
		
		public void Sector_Small2()
		{
			this._sector.PostStateMachineEvent(@"small2");
		}
		
		public void Sector_SmallFly()
		{
			this._sector.PostStateMachineEvent(@"smallFly");
		}
		
		public void Sector_SmallFlyDisappearance()
		{
			this._sector.PostStateMachineEvent(@"smallFlyDisappearance");
		}
		
		public void Sector_Medium()
		{
			this._sector.PostStateMachineEvent(@"medium");
		}
		
		public void Sector_Medium2()
		{
			this._sector.PostStateMachineEvent(@"medium2");
		}
		
		public void Sector_MediumFly()
		{
			this._sector.PostStateMachineEvent(@"mediumFly");
		}
		
		public void Sector_MediumFlyDisappearance()
		{
			this._sector.PostStateMachineEvent(@"mediumFlyDisappearance");
		}
		
		/// <summary>
		/// These jackpot sector events match the pool types handled in Jackpot.
		/// </summary>
		public void Sector_JackpotMajor()
		{
			this._sector.PostStateMachineEvent(@"jackpotMajor");
		}
		
		public void Sector_JackpotGrand()
		{
			this._sector.PostStateMachineEvent(@"jackpotGrand");
		}
		
		public void Sector_JackpotSuper()
		{
			this._sector.PostStateMachineEvent(@"jackpotSuper");
		}
		
		public void Sector_JackpotMinor()
		{
			this._sector.PostStateMachineEvent(@"jackpotMinor");
		}
		
		public void Sector_JackpotEmpty()
		{
			this._sector.PostStateMachineEvent(@"jackpotEmpty");
		}
		
		/// <summary>
		/// The skip button's own state machine, apart from its Disabled flag, which
		/// OnSkipBtnOnClicked sets.
		/// </summary>
		public void SkipBtn_NoSoundHover()
		{
			this._skipBtn.PostStateMachineEvent(@"noSoundHover");
		}
		
		public void SkipBtn_YesSoundHover()
		{
			this._skipBtn.PostStateMachineEvent(@"yesSoundHover");
		}
		
		public void SkipBtn_Up()
		{
			this._skipBtn.PostStateMachineEvent(@"up");
		}
		
		public void ApplauseBox_Mute()
		{
			this._applauseBox.PostStateMachineEvent(@"Mute");
		}
		
		public void ApplauseBox_Play()
		{
			this._applauseBox.PostStateMachineEvent(@"Play");
		}
		
		/// <summary>
		/// The Mute event is also posted by StopSounds; the Play events are chosen per spin by the
		/// PlayFirstSpinSounds, PlaySecondSpinSounds and PlayThirdSpinSounds helpers.
		/// </summary>
		public void SpinVoiceBox_Mute()
		{
			this._spinVoiceBox.PostStateMachineEvent(@"Mute");
		}
		
		public void SpinVoiceBox_PlaySpin1Voice1()
		{
			this._spinVoiceBox.PostStateMachineEvent(@"PlaySpin1Voice1");
		}
		
		public void SpinVoiceBox_PlaySpin1Voice2()
		{
			this._spinVoiceBox.PostStateMachineEvent(@"PlaySpin1Voice2");
		}
		
		public void SpinVoiceBox_PlaySpin1Voice3()
		{
			this._spinVoiceBox.PostStateMachineEvent(@"PlaySpin1Voice3");
		}
		
		public void SpinVoiceBox_PlaySpin2Voice()
		{
			this._spinVoiceBox.PostStateMachineEvent(@"PlaySpin2Voice");
		}
		
		public void SpinVoiceBox_PlaySpin3Voice()
		{
			this._spinVoiceBox.PostStateMachineEvent(@"PlaySpin3Voice");
		}
		
		public void LockShakingSoundBox_Mute()
		{
			this._lockShakingSoundBox.PostStateMachineEvent(@"Mute");
		}
		
		public void LockShakingSoundBox_Play()
		{
			this._lockShakingSoundBox.PostStateMachineEvent(@"Play");
		}
		
		/// <summary>
		/// Play is posted by Reset and EnableSpin, and Mute by OnSpinButtonClicked once a spin
		/// starts.
		/// </summary>
		public void CrowdSpinVoiceBox_Mute()
		{
			this._crowdSpinVoiceBox.PostStateMachineEvent(@"Mute");
		}
		
		public void CrowdSpinVoiceBox_Play()
		{
			this._crowdSpinVoiceBox.PostStateMachineEvent(@"Play");
		}
		
		public void CrowdSpinVoiceBox_PlayCycled()
		{
			this._crowdSpinVoiceBox.PostStateMachineEvent(@"PlayCycled");
		}
		
		/// <summary>
		/// Lookup order matters: a child node is searched inside a parent that was assigned on an
		/// earlier line. For example, each lock node is found inside its lock_shake node, which is
		/// found inside the matching wheel animation. The base initialization runs only after every
		/// field is bound.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Sound boxes and the root animation are searched in the whole scene object; the
			// wheel, sector and skip nodes are searched only under the root animation.
			this._rootAnimation = @_sceneObject.FindById<ControlNode>("RootAnimation");
			this._applauseBox = @_sceneObject.FindById<ControlNode>("ApplauseBox");
			this._spinVoiceBox = @_sceneObject.FindById<ControlNode>("SpinVoiceBox");
			this._lockShakingSoundBox = @_sceneObject.FindById<ControlNode>("LockShakingSoundBox");
			this._crowdSpinVoiceBox = @_sceneObject.FindById<ControlNode>("CrowdSpinVoiceBox");
			this._wheel1 = @_rootAnimation.FindById<ControlNode>("Wheel1");
			this._wheelAnimation1 = @_rootAnimation.FindById<ControlNode>("WheelAnimation1");
			this._wheel2 = @_rootAnimation.FindById<ControlNode>("Wheel2");
			this._wheelAnimation2 = @_rootAnimation.FindById<ControlNode>("WheelAnimation2");
			this._wheel3 = @_rootAnimation.FindById<ControlNode>("Wheel3");
			this._wheelAnimation3 = @_rootAnimation.FindById<ControlNode>("WheelAnimation3");
			this._sector = @_rootAnimation.FindById<ControlNode>("sector");
			this._skipBtn = @_rootAnimation.FindById<ButtonNode>("SkipBtn");
			this._rootAnimationl3 = @_rootAnimation.FindAllById<SpriteNode>("l3");
			this._rootAnimationl6 = @_rootAnimation.FindAllById<SpriteNode>("l6");
			this._rootAnimationl9 = @_rootAnimation.FindAllById<SpriteNode>("l9");
			this._rootAnimationl12 = @_rootAnimation.FindAllById<SpriteNode>("l12");
			this._rootAnimationl15 = @_rootAnimation.FindAllById<SpriteNode>("l15");
			this._rootAnimationl18 = @_rootAnimation.FindAllById<SpriteNode>("l18");
			this._rootAnimationl21 = @_rootAnimation.FindAllById<SpriteNode>("l21");
			this._rootAnimationl24 = @_rootAnimation.FindAllById<SpriteNode>("l24");
			this._rootAnimationl27 = @_rootAnimation.FindAllById<SpriteNode>("l27");
			this._rootAnimationl30 = @_rootAnimation.FindAllById<SpriteNode>("l30");
			this._rootAnimationl34 = @_rootAnimation.FindAllById<SpriteNode>("l34");
			this._rootAnimationl37 = @_rootAnimation.FindAllById<SpriteNode>("l37");
			this._rootAnimationl40 = @_rootAnimation.FindAllById<SpriteNode>("l40");
			this._rootAnimationl43 = @_rootAnimation.FindAllById<SpriteNode>("l43");
			this._rootAnimationl46 = @_rootAnimation.FindAllById<SpriteNode>("l46");
			this._rootAnimationl49 = @_rootAnimation.FindAllById<SpriteNode>("l49");
			this._rootAnimationl52 = @_rootAnimation.FindAllById<SpriteNode>("l52");
			this._rootAnimationl55 = @_rootAnimation.FindAllById<SpriteNode>("l55");
			this._rootAnimationl58 = @_rootAnimation.FindAllById<SpriteNode>("l58");
			this._rootAnimationl61 = @_rootAnimation.FindAllById<SpriteNode>("l61");
			this._rootAnimationl64 = @_rootAnimation.FindAllById<SpriteNode>("l64");
			// Searched only under the sector node, so Jackpot writes to labels that belong to the
			// sector animation.
			this._majorTxt = @_sector.FindById<BitmapTextNode>("MajorTxt");
			this._grandTxt = @_sector.FindById<BitmapTextNode>("GrandTxt");
			this._superTxt = @_sector.FindById<BitmapTextNode>("SuperTxt");
			this._minorTxt = @_sector.FindById<BitmapTextNode>("MinorTxt");
			this._wheelAnimation1lock_shake = @_wheelAnimation1.FindById<ControlNode>("lock_shake");
			this._wheelAnimation2lock_shake = @_wheelAnimation2.FindById<ControlNode>("lock_shake");
			this._wheelAnimation3lock_shake = @_wheelAnimation3.FindById<ControlNode>("lock_shake");
			this._wheelAnimation1lockNum = @_wheelAnimation1.FindById<ControlNode>("lockNum");
			this._wheelAnimation2lockNum = @_wheelAnimation2.FindById<ControlNode>("lockNum");
			this._wheelAnimation3lockNum = @_wheelAnimation3.FindById<ControlNode>("lockNum");
			this._wheelAnimation1lock_glow = @_wheelAnimation1.FindById<ControlNode>("lock_glow");
			this._wheelAnimation2lock_glow = @_wheelAnimation2.FindById<ControlNode>("lock_glow");
			this._wheelAnimation3lock_glow = @_wheelAnimation3.FindById<ControlNode>("lock_glow");
			this._wheelAnimation1SpinButton = @_wheelAnimation1.FindById<ButtonNode>("SpinButton");
			this._wheelAnimation2SpinButton = @_wheelAnimation2.FindById<ButtonNode>("SpinButton");
			this._wheelAnimation3SpinButton = @_wheelAnimation3.FindById<ButtonNode>("SpinButton");
			this._wheelAnimation1txtCompleted = @_wheelAnimation1.FindAllById<BitmapTextNode>("txtCompleted");
			this._wheelAnimation2txtCompleted = @_wheelAnimation2.FindAllById<BitmapTextNode>("txtCompleted");
			this._wheelAnimation3txtCompleted = @_wheelAnimation3.FindAllById<BitmapTextNode>("txtCompleted");
			// Searched under the skip button, so only its own skip labels are collected.
			this._skipBtntxtSkip = @_skipBtn.FindAllById<BitmapTextNode>("txtSkip");
			this._wheelAnimation1lock_shakelock = @_wheelAnimation1lock_shake.FindById<ControlNode>("lock");
			this._wheelAnimation2lock_shakelock = @_wheelAnimation2lock_shake.FindById<ControlNode>("lock");
			this._wheelAnimation3lock_shakelock = @_wheelAnimation3lock_shake.FindById<ControlNode>("lock");
			base.InitializeComponents();
		}
		
		/// <summary>
		/// Stops only the applause player; music and voice boxes keep their state.
		/// </summary>
		private void StopApplause()
		{
			_applause.Player.Stop();
		}
		
		/// <summary>
		/// Each spin starts the spin music and applause. The first spin adds one of three voice
		/// events, with Game.Random.Next(3) choosing the index into the three-entry array.
		/// </summary>
		private void PlayFirstSpinSounds()
		{
			Music.MusicBox_PlaySpinMusic();
			_applause.Player.Play();
			var actions =  new Action[] { SpinVoiceBox_PlaySpin1Voice1, SpinVoiceBox_PlaySpin1Voice2, SpinVoiceBox_PlaySpin1Voice3 };
			actions[Game.Random.Next(3)]();
		}
		
		/// <summary>
		/// Like the first spin's sounds, but always with the single second-spin voice.
		/// </summary>
		private void PlaySecondSpinSounds()
		{
			Music.MusicBox_PlaySpinMusic();
			_applause.Player.Play();
			SpinVoiceBox_PlaySpin2Voice();
		}
		
		/// <summary>
		/// Like the first spin's sounds, but always with the single third-spin voice.
		/// </summary>
		private void PlayThirdSpinSounds()
		{
			Music.MusicBox_PlaySpinMusic();
			_applause.Player.Play();
			SpinVoiceBox_PlaySpin3Voice();
		}
		
		/// <summary>
		/// Only the first wheel's spin button is enabled here; the other spin buttons are left as
		/// they are.
		/// </summary>
		private void EnableSpin()
		{
			CrowdSpinVoiceBox_Play();
			RootAnimation_ArrowAppearance();
			_wheelAnimation1SpinButton.Disabled = false;
		}
		
		/// <summary>
		/// SpinClick is raised first, and the button is disabled only after that, so a second click
		/// cannot start another spin until EnableSpin or Reset runs.
		/// </summary>
		private void OnSpinButtonClicked()
		{
			SpinClick();
			CrowdSpinVoiceBox_Mute();
			RootAnimation_ArrowDisappearance();
			_wheelAnimation1SpinButton.Disabled = true;
		}
	}
}
