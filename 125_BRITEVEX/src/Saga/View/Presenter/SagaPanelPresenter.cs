/*
 * Forwards saga rule progress to a set of progress-item presenters and decides when their tooltips
 * appear. Rule updates wait for the current machine spin to end, then either animate or silently
 * refresh the items whose current task matches the rule, depending on whether the panel is
 * visible. Tooltips are toggled on request, shown once with auto-close when the panel first
 * renders, and shown again when a rule reaches a configured spins-left count. Each item's
 * animation-completed event is relayed through this presenter's own UpdateAnimationCompleted
 * event.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Utils.Extensions;
using SF.Common.Utils;
using BRITEVEX.DynamicConfigConstants;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Sync;
using DynamicConfig;
using BRITEVEX.Saga.View.Panel;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaPanelPresenter : PresenterBase<ISagaPanelView>
	{
		private const int DefaultSpinsLeftToNotifyAmount = 10;

		public event Action<bool> UpdateAnimationCompleted = a => { };

		private readonly System.Collections.Generic.List<SagaPanelProgressItemPresenter> _progressPresenters;
		/// <summary>
		/// Spins-left count that triggers the tooltip, read from dynamic config key
		/// saga:rule_tooltip_show_spinsleft, falling back to 10 when the key yields no value.
		/// </summary>
		private readonly int _spinsLeftToNotifyAmount;

		private readonly SagaMachineSpinSync _machineSpinSync;

		public SagaPanelPresenter(PresenterParameters parameters, System.Collections.Generic.List<SagaPanelProgressItemPresenter> progressPresenters,
			IDynamicConfig dynamicConfig, SagaMachineSpinSync machineSpinSync) : base(parameters)
		{
			_progressPresenters = progressPresenters;
			_machineSpinSync = machineSpinSync;

			View.ToggleTooltips += OnToggleTooltips;
			View.PanelShown += ShowTooltipWhenPanelRendered;
		    _progressPresenters.Each(p => p.UpdateAnimationCompleted += isCompleted => UpdateAnimationCompleted.Invoke(isCompleted));

		    _spinsLeftToNotifyAmount = dynamicConfig.TryGet<int>("saga:rule_tooltip_show_spinsleft") ?? DefaultSpinsLeftToNotifyAmount;
		}

		private void OnToggleTooltips()
		{
			foreach (var p in _progressPresenters)
			{
				p.ToggleTooltip();
			}
		}

		private void ShowTooltipWhenPanelRendered()
		{
			// Unsubscribing first makes this a one-shot handler: later PanelShown raises do not
			// reopen the tooltips.
			View.PanelShown -= ShowTooltipWhenPanelRendered;

			foreach (var p in _progressPresenters)
			{
				p.ShowTooltipWithAutoClose();
			}
		}

		public async Task OnRuleUpdated(RuleProgressModel ruleInfo, string description, double ruleSpinLimit, CancellationToken disposeToken)
		{
			// The query is lazy, so the RuleId filter runs after the await below, against each
			// item's CurrentTaskModel at that moment.
			var rulePresenters = _progressPresenters.Where(presenter => presenter.CurrentTaskModel.RuleId == ruleInfo.RuleId);

			await _machineSpinSync.WaitSpinEnded();

			// A disposed owner can cancel while the spin is still running; returning here leaves
			// the items untouched.
			if (disposeToken.IsCancellationRequested)
			{
				return;
			}

			if (View.Visible)
			{
				rulePresenters.Each(presenter => presenter.UpdateProgressViewWithAnimation(ruleInfo, description));
				ShowTooltipIfNeeded(ruleSpinLimit, ruleInfo);
			}
			else
			{
				rulePresenters.Each(presenter => presenter.UpdateProgressView(ruleInfo, description));
			}
		}

		private void ShowTooltipIfNeeded(double spinLimit, RuleProgressModel ruleProgress)
		{
			// A spin limit that counts as insignificant at 0.01 returns early, so no tooltip is
			// shown for such a rule.
			if (spinLimit.IsInsignificant(0.01))
			{
				return;
			}

			// Clamped at zero and rounded by Convert.ToInt32: limit 50 with 40 spins gives 10,
			// which matches the default trigger; 55 spins gives 0.
			var spinsLeft = Convert.ToInt32(Math.Max(spinLimit - ruleProgress.SpinsAmount, 0));

			if (!ruleProgress.IsComplete)
			{
				// Besides the exact spins-left match, an insignificant SpinsAmount also triggers
				// the tooltip; every item's tooltip is shown, not only the updated rule's.
				if (spinsLeft == _spinsLeftToNotifyAmount || ruleProgress.SpinsAmount.IsInsignificant(0.01))
				{
					foreach (var p in _progressPresenters)
					{
						p.ShowTooltipWithAutoClose();
					}
				}
			}
		}
	}
}
