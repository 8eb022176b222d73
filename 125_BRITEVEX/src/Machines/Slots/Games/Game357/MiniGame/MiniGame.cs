/*
 * Runs a two-wheel bonus round. Preload builds the round scene, and start shows it, converts the
 * server start response and sets the wheels. It then loops: it waits for the spin button, sends
 * the pick to the processor, and animates both wheels or only the inner one to the sectors the
 * response names. The loop repeats while the response asks for a re-spin, and after a re-spin only
 * the inner wheel turns. Restore paths reuse the start paths.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.MiniGames.Infra.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using NewMinigameEngine.Selections;
using Monosyne.Actions;
using Monosyne.Ext.Utils;
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game357.MiniGame
{
	public class MiniGame : MiniGameBaseNewEngine
	{
		private WheelsRound _round;

		public override async Task OnStart()
		{
			// _round is assigned only in OnStartPreload, so a preload must finish before OnStart
			// runs.
			Engine.SetAsCurrentScene(_round.Scene);
			var startInfo = Processor.ProcessStart(new StartConverter());
			_round.Prepare(startInfo);

			await _round.WaitForResult(Processor);
		}

		public override Task OnRestore()
		{
			return OnStart();
		}

		public override Task OnStartPreload()
		{
			return Engine.BuildSceneAsync(() => this._round = new WheelsRound());
		}

		public override Task OnRestorePreload()
		{
			return OnStartPreload();
		}
	}

	internal class WheelsRound : SceneBase
	{
		private const float MinimalIndentPart = 0.1f; // naiminsheje polenie v chastjah ot razmera sektora
		private const int RollbackDuration = 400;
		private const int SectorPositionParts = 20; // polovina sektorov(5) s shagom 1/20
		private const float FullCircleDegrees = 360.0f;
		private const float WheelSymbolAngle = 45.0f; // koldina sektorow (8 * 45 = 360)
		private const int DelayTime = 1500; // Wait for awarding popups and salve

		private const int SectorsCount = 8;
		private const int MinBreakingTurnoverCount = 2;
		private const int InnerAccelDuration = 1000;
		private const int OuterAccelDuration = 1000;
		private const int InnerBrakingDuration = 4000;
		private const int OuterBrakingDuration = 4000;
		private const int InnerRotationDuration = 3000;
		private const int OuterRotationDuration = 3000;
		private const float InnerRotationSpeed = -0.4f; // obichnoe vrashenie unutr kolesa v sekundu
		private const float OuterRotationSpeed = 0.4f; // obichnoe vrashenie nar kolesa v sekundu

		protected override string ScenePath => "bonus/round/scene.object";

		private bool _spinBoth;

		private Random _rnd;

		private ControlNode _spinSound;
		private ControlNode _winSound;
		private ControlNode _prizeSector;
		private ControlNode _disAnimation;
		private ControlNode _winAnimation;
		private ControlNode _outerWheel;
		private ControlNode _innerWheel;
		private ButtonNode[] _arrayForSelection;
		private ButtonNode _spinButton;

		protected override void OnInitialize()
		{
			var root = Scene;

			_spinSound = root.FindById<ControlNode>(Constants.RoundScene_SpinSound_Id);
			_outerWheel = root.FindById<ControlNode>(Constants.RoundScene_WheelBig_Id);
			_innerWheel = root.FindById<ControlNode>(Constants.RoundScene_WheelSmall_Id);
			_spinButton = root.FindById<ButtonNode>(Constants.RoundScene_Spin_Id);
			_winAnimation = root.FindById<ControlNode>(Constants.RoundScene_WinAnimation_Id);
			_prizeSector = root.FindById<ControlNode>(Constants.RoundScene_WheelSmall_Sector5_Id);
			_disAnimation = root.FindById<ControlNode>(Constants.RoundScene_DisAnimation_Id);
			_winSound = root.FindById<ControlNode>(Constants.RoundScene_BonusWinSound_Id);

			_arrayForSelection = new []
			{
				_spinButton
			};
		}

		protected override void Init()
		{
			_rnd = new Random(DateTime.Now.Millisecond);
		}

		public void Prepare(StartDto startInfo)
		{
			Scene.FindById<ControlNode>(Constants.RoundScene_WheelBig_WheelStates_Id).ToState(string.Format(Constants.RoundScene_WheelBig_WheelStates_Default_State_Pattern, startInfo.RoundId));

			// A non-negative outer index means the outer result is already known: the outer wheel
			// is placed on that sector and the prize sector and dis animation are hidden, leaving
			// only the inner wheel to spin. The -1 from StartConverter instead makes the first
			// spin turn both wheels.
			if (startInfo.OuterIndex >= 0)
			{
				_outerWheel.TransformModel.Angle = GetAngleForSector(startInfo.OuterIndex, WheelSymbolAngle);
				_prizeSector.ToState(Constants.RoundScene_WheelSmall_Sector5_Hide_State);
				_disAnimation.ToState(Constants.RoundScene_DisAnimation_HideStatic_State);
			}
			else
			{
				_spinBoth = true;
			}
		}

		public async Task WaitForResult(Processor processor)
		{
			var proceed = true;
			var converter = new PickConverter();

			while (proceed)
			{
				ToggleSpinButton(true);
				var result = await new Selection(_arrayForSelection).SelectionResult();
				ToggleSpinButton(false);

				var dto = await processor.Process<PickDto>(result, converter);
				// The spin is final only when no re-spin follows; only then is the prize sector
				// left visible.
				await Scene.StartActionAsync(BuildWheelsAnimation(dto, _spinBoth, !dto.ReSpin));

				proceed = dto.ReSpin;
				// Only the first spin can turn the outer wheel; after a re-spin, the next spin
				// turns only the inner one.
				_spinBoth = !dto.ReSpin;
			}
		}

		private AbstractIntervalAction BuildWheelsAnimation(PickDto dto, bool spinBoth, bool lastSpin)
		{
			var parallelActions = new List<AbstractIntervalAction>();
			var seriesActions = new List<AbstractIntervalAction>();

			seriesActions.Add(Act.ChangeState(_spinSound, Constants.RoundScene_SpinSound_On_State));

			if (spinBoth)
			{
				var outerArgs = GetAnglesForSector(dto.OuterIndex, WheelSymbolAngle);

				#region Move Outer Wheel

				// Rotate is started from a code action, and the series then waits the
				// acceleration, rotation and braking times (8000 ms) before the short rollback
				// onto the sector's settle angle.
				parallelActions.Add(new SeriesAction(
					Act.Code(() =>
					{
						_outerWheel.Rotate(OuterAccelDuration, OuterRotationDuration, OuterBrakingDuration,
							OuterRotationSpeed,
							outerArgs.OverlapAngle);
					}),
					Act.Wait(OuterRotationDuration + OuterBrakingDuration + OuterAccelDuration),
					_outerWheel.RotateByAngle(outerArgs.FinalAngle - outerArgs.OverlapAngle, RollbackDuration)
				));

				#endregion
			}

			// The inner wheel counts sectors the other way, hence SectorsCount - InnerIndex; for
			// index 3 it aims at sector 5.
			var innerArgs = GetAnglesForSector(SectorsCount - dto.InnerIndex, WheelSymbolAngle);
			// A positive target is shifted down by a full turn so the inner wheel, whose speed is
			// negative, is sent to a negative angle; for example, 140 becomes -220.
			var overlapAngle = innerArgs.OverlapAngle > 0 ? innerArgs.OverlapAngle - FullCircleDegrees : innerArgs.OverlapAngle;

			#region Move Inner Wheel

			parallelActions.Add(new SeriesAction(
				Act.Code(() =>
				{
					_innerWheel.Rotate(InnerAccelDuration, InnerRotationDuration, InnerBrakingDuration,
						InnerRotationSpeed,
						overlapAngle);
				}),
				Act.Wait(InnerRotationDuration + InnerBrakingDuration + InnerAccelDuration),
				_innerWheel.RotateByAngle(innerArgs.FinalAngle - innerArgs.OverlapAngle, RollbackDuration)
			));

			#endregion

			seriesActions.Add(new ParallelInterval(parallelActions));

			#region Play Win Animation

			seriesActions.Add(Act.Code(() => _winAnimation.ToState(Constants.RoundScene_WinAnimation_Win_State)));
			seriesActions.Add(Act.ChangeState(_winSound, Constants.RoundScene_BonusWinSound_On_State));

			#endregion

			//Last Spin
			if (lastSpin)
			{
				seriesActions.Add(Act.Wait(DelayTime));
			}
			else
			{
				// Before a re-spin, the win animation plays out, the dis animation hides and the
				// prize sector is hidden. On the last spin there is an extra DelayTime wait
				// instead, 3000 ms in total with the wait below.
				seriesActions.Add(Act.Wait(_winAnimation.FindStateDuration(Constants.RoundScene_WinAnimation_Win_State)));
				seriesActions.Add(Act.ChangeStateAndWait(_disAnimation, Constants.RoundScene_DisAnimation_Hide_State));
				seriesActions.Add(Act.Code(() => _prizeSector.ToState(Constants.RoundScene_WheelSmall_Sector5_Hide_State)));
			}

			seriesActions.Add(Act.Wait(DelayTime));
			seriesActions.Add(Act.ChangeState(_spinSound, Constants.RoundScene_SpinSound_Default_State));

			return new SeriesAction(seriesActions); 
		}

		private void ToggleSpinButton(bool isActive)
		{
			_spinButton.Disabled = !isActive;
			_spinButton.ToState(isActive ? Constants.RoundScene_Spin_Up_State : Constants.RoundScene_Spin_Dis_State);
		}

		private static float GetAngleForSector(int sector, float symbolAngle)
		{
			// Reduces to 360 - symbolAngle * sector; sector 2 with 45-degree sectors gives 360 -
			// 67.5 - 22.5 = 270.
			var angle = FullCircleDegrees - symbolAngle * (sector - 0.5f) - 0.5f * symbolAngle;
			return angle;
		}

		private WheelPositionArgs GetAnglesForSector(int sector, float symbolAngle)
		{
			var basicAngle = symbolAngle * (sector - 0.5f);
			// Random offset within 0.8 * symbolAngle, split into 20 steps: 0 to 36 degrees in
			// 1.8-degree steps for 45-degree sectors.
			var sectorIndent = symbolAngle * 0.8f * (_rnd.Next(SectorPositionParts + 1) / (float)SectorPositionParts);

			var overlapAngle = FullCircleDegrees - basicAngle;
			// For sector 3: basic 112.5, overlap 247.5, stop point 247.5 - 4.5 - (0 to 36) = 207
			// to 243. The settle angle is 247.5 - 22.5 = 225, so the rollback moves by -18 to +18
			// degrees.
			var finalAngle = overlapAngle - MinimalIndentPart * symbolAngle - sectorIndent;

			// The randomised stop is returned as OverlapAngle and the settle angle, equal to
			// GetAngleForSector's result, as FinalAngle; callers rotate to the first and then by
			// their difference.
			return new WheelPositionArgs
			{
				OverlapAngle = finalAngle,
				FinalAngle = overlapAngle - 0.5f * symbolAngle
			};
		}

		private struct WheelPositionArgs
		{
			public float OverlapAngle;

			public float FinalAngle;
		}
	}
}
