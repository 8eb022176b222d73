/*
 * Drives one saga task's progress item: reward stars, a progress bar with "current/goal" text,
 * instant or animated progress updates, and a tooltip. The tooltip can be toggled by the user or
 * opened with an auto-close timer. The bar is green while a DoubleProgress booster is active and
 * blue otherwise. Custom graphic assets are routed to the view by key. SetData(TaskInfoModel, …)
 * must run before either progress update, because both read CurrentTaskModel.GoalValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DynamicConfig;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.Utils;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.DynamicConfigConstants;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.MissionsBoosters.API;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.View.Panel
{
	public class SagaPanelProgressItemPresenter : PresenterBase<ISagaPanelProgressItemView>, IBoostableMissionView,
		ICustomizableViewItem
	{
		private const int AnimationDuration = 1500;
		private const int DefaultTooltipDelayBeforeOpen = 500;
		private const int DefaultTooltipDelayDuration = 5000;
		
		private readonly IAnimator _valueAnimator;
		private readonly int _tooltipDelayBeforeOpen;
		private readonly int _tooltipDelayDuration;
		private bool _canShowTooltip = true;
		private bool _isTooltipVisible;
		private bool _userClickedOnWidget;

		private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
		private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

		public TaskInfoModel CurrentTaskModel { get; private set; }

		public event Action<bool> UpdateAnimationCompleted = a => { };
		
		public SagaPanelProgressItemPresenter(PresenterParameters parameters,
			IAnimatorFactory animatorFactory,
			IDynamicConfig dynamicConfig) : base(parameters)
		{
			// TryGet yields a nullable value; a missing config key falls back to the default.
			_tooltipDelayBeforeOpen = dynamicConfig.TryGet<int>("saga:rule_tooltip_duration_before_open") ??
			                          DefaultTooltipDelayBeforeOpen;
			_tooltipDelayDuration = dynamicConfig.TryGet<int>("saga:rule_tooltip_duration") ??
			                        DefaultTooltipDelayDuration;

			// The animator is ticked by the view's frame pulse and is disposed with the view.
			_valueAnimator = animatorFactory.Create(View.FramePulse);
			// Maps custom graphic asset keys to the view methods that apply the stream.
			_customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
			{
				{ "points", View.CustomizePoints },
				{ "pointsCompleted", View.CustomizePointsCompleted }
			};
		}

		protected override void OnViewDispose()
		{
			base.OnViewDispose();

			_valueAnimator.Dispose();
		}

		public void SetData(TaskInfoModel taskInfo, SagaTaskRewardModel taskReward, string description)
		{
			View.SetStarsAmount(taskReward.Amount);
			View.SetTooltipDescription(description);
			CurrentTaskModel = taskInfo;
			// An empty description turns off both tooltip paths. Later progress updates change the
			// text but not this flag.
			_canShowTooltip = description != string.Empty;
			// A finished task shows only the completed state; its progress bar and text are not
			// set.
			if (taskReward.Status == SagaIslandMissionTaskStatus.Finished)
			{
				View.SetCompletedState();
				return;
			}

			View.SetNotCompletedState();
			UpdateProgressValues(taskInfo.ProgressModel.CurrentProgress, CurrentTaskModel.GoalValue);
		}

		public void UpdateProgressViewWithAnimation(RuleProgressModel progressModel, string description)
		{
			if (!string.IsNullOrEmpty(description))
			{
				View.SetTooltipDescription(description);
			}
			
			// Interpolates from the bar's visible value to the new progress and redraws bar and
			// text at each step. When the animation is done, the completion animation is awaited
			// only for a complete task, and then UpdateAnimationCompleted reports IsComplete.
			_valueAnimator.LinearInterpolationWithDone(AnimationDuration,
				View.CurrentVisibleProgress,
				(float)progressModel.CurrentProgress,
				current => UpdateProgressValues(current, CurrentTaskModel.GoalValue), 
				done: async () =>
				{
					if (progressModel.IsComplete)
					{
						await View.SetCompletedStateWithAnimationAsync();
					}
					UpdateAnimationCompleted(progressModel.IsComplete);
				});
		}
		
		public void UpdateProgressView(RuleProgressModel progressModel, string description)
		{
			if (!string.IsNullOrEmpty(description))
			{
				View.SetTooltipDescription(description);
			}
			
			if (!progressModel.IsComplete)
			{
				View.SetNotCompletedState();
			}
			else
			{
				View.SetCompletedState();
			}

			UpdateProgressValues(progressModel.CurrentProgress, CurrentTaskModel.GoalValue);
		}

		private void UpdateProgressValues(double current, double goalValue)
		{
			// Overshoot is clamped: current 1200 with goal 1000 fills the bar and the text shows
			// the goal value over the goal value.
			current = Math.Min(current, goalValue);
			View.SetProgress((float)current, 0, (float)goalValue);

			// Values below 1 show as "0"; for example, 0.4 gives "0/…".
			var shorthandCurrentValue = current < 1 ? "0" : current.ToShorthandStringWithFractional(3, 1);
			var shorthandTargetValue = goalValue.ToShorthandStringWithFractional(3, 1);
			View.SetProgressText($"{shorthandCurrentValue}/{shorthandTargetValue}");
		}

		public void ToggleTooltip()
		{
			if (!_canShowTooltip)
			{
				return;
			}

			// After any click, a running auto-close timer leaves the tooltip to the user.
			_userClickedOnWidget = true;
			
			if (_isTooltipVisible)
			{
				View.HideTooltip();	
			}
			else
			{
				View.ShowTooltip();
			}

			_isTooltipVisible = !_isTooltipVisible;
		}
		
		/// <summary>
		/// Waits, shows the tooltip, waits again, then hides it. Being async void, the caller
		/// cannot await it or observe its exceptions.
		/// </summary>
		public async void ShowTooltipWithAutoClose()
		{
			if (!_canShowTooltip || _isTooltipVisible)
			{
				return;
			}
			
			await GameTimer.Wait(_tooltipDelayBeforeOpen, View.FramePulse);

			View.ShowTooltip();
			_isTooltipVisible = true;
			
			await GameTimer.Wait(_tooltipDelayDuration, View.FramePulse);
			
			// Skips hiding when the user already closed the tooltip or has clicked the widget.
			if (_isTooltipVisible && !_userClickedOnWidget)
			{
				View.HideTooltip();
				_isTooltipVisible = false;
			}
		}

		public void SetData(MissionsBoosterModel[] boosters)
		{
			if (boosters.HasActiveBooster(MissionBoostersType.DoubleProgress))
			{
				View.SwitchProgressColorToGreen();
			}
			else
			{
				View.SwitchProgressColorToBlue();
			}
		}

		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers { get { return _customGraphicAssetsHandlers; } }
		/// <summary>
		/// Text handlers start empty; only graphic keys are handled.
		/// </summary>
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers { get { return _customTextsAssetsHandlers; } }
	}
}
