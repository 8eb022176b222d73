/*
 * Wires two scene buttons to progress bars that act as popups. A click fills the bar, keeps it
 * shown for a fixed time and then drains it again. Each button and bar pair is owned by a
 * NoWinLinesPopupButtonBundle, which also listens for a touch release to close the popup early.
 * The buttons are held and released with the idle state and with autospins, and both bundles are
 * disposed with the component.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.View;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Server;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.NoWinLinesSlot.Components
{
	public class NoWinLinesTooltipComponent : SlotComponentBase
	{
		protected readonly Game Game;
		protected NoWinLinesPopupButtonBundle LeftButton;
		protected NoWinLinesPopupButtonBundle RightButton;

		protected virtual string LeftLabel { get { return "leftLabel"; } }
		protected virtual string LeftTooltip { get { return "leftTooltip"; } }

		protected virtual string RightLabel { get { return "rightLabel"; } }
		protected virtual string RightTooltip { get { return "rightTooltip"; } }

		private HoldAction _enableAction;

		public class NoWinLinesPopupButtonBundle : IDisposable
		{
			/// <summary>
			/// Duration is the time for a full fill or drain across the bar's range. ShowDuration
			/// is how long the filled bar stays before it hides.
			/// </summary>
			const float Duration = 500;
			const int ShowDuration = 3000;
			readonly ProgressBarNode _progressBar;
			readonly ButtonNode _button;

			protected readonly ActionActivator ActionActivator;
			protected readonly Game Game;
			protected readonly AbstractIntervalAction ShowAction;
			protected readonly AbstractIntervalAction HideAction;

			protected bool IsOpening;

			public NoWinLinesPopupButtonBundle(Game game, ButtonNode button, ProgressBarNode progressBar, IFramePulse pulse)
			{
				Game = game;
				_button = button;
				_progressBar = progressBar;
				// The bar starts hidden, and SetValues below puts it at 0 in a range of 0 to 100.
				_progressBar.Visible = false;

				ActionActivator = new ActionActivator(pulse);
				_button.Clicked += Click;

				_progressBar.Numeric.SetValues(0, 0, 100);

				// Built through GetShowAction and GetHideAction, which read the bar's current
				// value to set their range and time.
				ShowAction = new GCFriendlyLazyAction(GetShowAction);
				HideAction = new GCFriendlyLazyAction(GetHideAction);
			}

			public void Dispose()
			{
				// Ends a running action or otherwise stops the activator, then removes both event
				// handlers.
				if (ActionActivator.Action != null)
				{
					ActionActivator.End();
				}
				else
				{
					ActionActivator.Stop();
				}

				Game.Platform.TouchPanel.Up -= TouchPanelOnUp;
				_button.Clicked -= Click;
			}

			public void Enable()
			{
				_button.Disabled = false;
			}

			public void Disable()
			{
				_button.Disabled = true;
			}

			void Click()
			{
				ShowPopup();
			}

			void ActionOnDone()
			{
				IsOpening = false;
				Game.Platform.TouchPanel.Up -= TouchPanelOnUp;
			}

			protected void TouchPanelOnUp(Touch touch, Touch touch1)
			{
				HidePopup();
			}

			public virtual void ShowPopup()
			{
				// IsOpening stops a second click from restarting the sequence while it runs.
				if (!IsOpening)
				{
					// Any touch release while the popup is open calls HidePopup and closes it
					// early.
					Game.Platform.TouchPanel.Up += TouchPanelOnUp;
					IsOpening = true;

					ActionActivator.Action = new SequenceInterval(new List<AbstractIntervalAction>
					{
						ShowAction,
						new EmptyIntervalAction(0).WithDuration(ShowDuration),
						HideAction
					});

					// When the whole sequence finishes, the flag is cleared and the touch handler
					// is removed.
					ActionActivator.Action.Done += ActionOnDone;
					ActionActivator.Start();
				}
			}

			public virtual void HidePopup()
			{
				Game.Platform.TouchPanel.Up -= TouchPanelOnUp;
				ActionActivator.Action = HideAction;
				ActionActivator.Start();
				IsOpening = false;
			}

			AbstractIntervalAction GetShowAction()
			{
				// Time grows with the distance left to fill. For example, a value of 25 out of 100
				// gives 500 - 125 = 375 to fill up to Max.
				var normalized = Duration - Duration * _progressBar.Numeric.Value / _progressBar.Numeric.Max;
				var showAction = new InterpolateIntervalAction<float>().WithParameters(normalized, _progressBar.Numeric.Value, _progressBar.Numeric.Max, MathHelper.LinearInterpolation);
				showAction.ValueChange += v => _progressBar.Numeric.Value = v;

				return new SequenceInterval(
					new FuncIntervalAction(() => _progressBar.Visible = true, true),
					showAction);
			}

			AbstractIntervalAction GetHideAction()
			{
				// Time grows with the filled part. For example, a value of 25 out of 100 gives 125
				// to drain down to Min.
				var normalized = Duration * _progressBar.Numeric.Value / _progressBar.Numeric.Max;
				var hideAction = new InterpolateIntervalAction<float>().WithParameters(normalized, _progressBar.Numeric.Value, _progressBar.Numeric.Min, MathHelper.LinearInterpolation);
				hideAction.ValueChange += v => _progressBar.Numeric.Value = v;

				return new SequenceInterval(
					hideAction,
					new FuncIntervalAction(() => _progressBar.Visible = false, true));
			}
		}

		public NoWinLinesTooltipComponent(Game game)
		{
			Game = game;
		}

		protected override void OnInitialize()
		{
			InitializeButtons();
			_enableAction = new HoldAction(DisableButtons, EnableButtons);

			// The buttons start held. They are released on entering Idle or when autospins stop,
			// and held again on leaving Idle or when autospins start.
			_enableAction.Hold();

			StateMachine.Idle.Entering += _enableAction.Release;
			StateMachine.Idle.Exited += _enableAction.Hold;
			GameEnvironment.SlotState.StartAutospins += _enableAction.Hold;
			GameEnvironment.SlotState.StopAutospins += _enableAction.Release;
		}

		protected virtual void InitializeButtons()
		{
			LeftButton = new NoWinLinesPopupButtonBundle(Game, GameEnvironment.RootScene.BfSearch<ButtonNode>(LeftLabel), GameEnvironment.RootScene.BfSearch<ProgressBarNode>(LeftTooltip), GameEnvironment.RootScene.GetFramePulse());
			RightButton = new NoWinLinesPopupButtonBundle(Game, GameEnvironment.RootScene.FindById<ButtonNode>(RightLabel), GameEnvironment.RootScene.BfSearch<ProgressBarNode>(RightTooltip), GameEnvironment.RootScene.GetFramePulse());
		}

		private void EnableButtons()
		{
			RightButton.Enable();
			LeftButton.Enable();
		}

		private void DisableButtons()
		{
			RightButton.Disable();
			LeftButton.Disable();
		}

		protected override void OnDispose()
		{
			LeftButton.DisposeIfNotNull();
			RightButton.DisposeIfNotNull();
		}
	}
}
