/*
 * Drives the auctions widget: a progress bar fed from a time-challenge model, a spins-left limit,
 * and a description tooltip that taps can toggle or that can be shown with a 10 second auto-close.
 * SetData stores the models and the description format, and UpdateProgress then pushes progress
 * into the view and animates the bar, entering the complete state at MaxProgress. A tap while the
 * auction is ready publishes a recovery request on the event bus instead of toggling the tooltip.
 * Width events let outside code resize around the tooltip.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Utils;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Widget;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.Presenters.Presenter;
using TypeExtensions = SF.Common.Utils.TypeExtensions;

namespace BRITEVEX.Auctions.View.Presenter
{
	public class AuctionsWidgetPresenter : AuctionsItemPresenter
	{
		private const int TooltipCloseIntervalMs = 10_000;
		private const string TooltipProgressSeparator = "/";

		public event Action<int> WidgetWidthIncreased = _ => { };
		public event Action WidgetWidthDecreased = () => { };
		public event Action InventoryClicked = () => { };

		private readonly IEventBusPublisher _eventBusPublisher;

		private TimeChallengeInfoModel _progressModel = TimeChallengeInfoModel.Empty;
		private AuctionsInfoModel _infoModel = AuctionsInfoModel.Empty;
		private bool _isTooltipActive;
		
		/// <summary>
		/// Composite format string whose {0} slot receives the "progress/target" shorthand text.
		/// </summary>
		private string _descriptionWithoutProgress = String.Empty;
		
		/// <summary>
		/// Completed by whichever comes first of the 10 second delay, a manual close or a reset;
		/// completion resumes ShowTooltipWithAutoClose.
		/// </summary>
		private TaskCompletionSource<Unit> _autoCloseTcs;
		
		public AuctionsWidgetPresenter(PresenterParameters parameters, IEventBusPublisher eventBusPublisher) : base(parameters)
		{
			_eventBusPublisher = eventBusPublisher;
			
			SubscribeOnViewEvents();
		}
		
		public AuctionsWidgetView WidgetView => View as AuctionsWidgetView;
		private IAuctionsWidget Widget => View as IAuctionsWidget;
		

		public void SetData(TimeChallengeInfoModel progress, AuctionsInfoModel infoModel, string template)
		{
			_progressModel = progress;
			_infoModel = infoModel;
			WithData(infoModel.CurrentItem);

			Widget.ResetProgressBar();
			SetDescriptionText(template);
		}

		public Task SetRecoveryState(AuctionsInfoModel infoModel)
		{
			_infoModel = infoModel;
			_progressModel = TimeChallengeInfoModel.Empty;
			ResetTooltip();

			Widget.ResetProgressBar();
			return Widget.SetCompleteState();
		}

		public void ShowAutoCloseTooltipForNewChallenge()
		{
			ResetTooltip();
			ShowTooltipWithAutoClose();
		}
		
		public Task UpdateProgress()
		{
			// Active state needs progress; otherwise, a bar still holding progress from earlier is
			// reset to empty.
			if (_progressModel.HasProgress)
			{
				Widget.SetActiveState();
			}
			else if (Widget.Progress > 0)
			{
				Widget.ResetProgressBar();
			}

			if (_progressModel.HasLimits)
			{
				WidgetView.ShowLimit(_progressModel.SpinsLeft);
			}
			else
			{
				WidgetView.HideLimit();
			}
			
			UpdateProgressOnTooltip();

			return AnimateProgressUpdate();
		}

		private async Task AnimateProgressUpdate()
		{
			await Widget.UpdateProgressBar(_progressModel.Percentage);
			
			// The complete state is entered only after the bar animation finishes, and only if the
			// view's progress matches MaxProgress.
			if (Widget.Progress.IsEqual(Widget.MaxProgress))
			{
				await Widget.SetCompleteState();
			}
		}

		private void SetDescriptionText(string descriptionTemplate)
		{
			_descriptionWithoutProgress = descriptionTemplate;
			UpdateProgressOnTooltip();
		}

		private static string GetShorthandProgressText(double progress, double target)
		{
			// Insignificant progress shows as "0"; the target uses the ceiling shorthand, and the
			// two are joined by "/".
			string progressString = TypeExtensions.IsInsignificant(progress) ? 
				"0" : 
				TypeExtensions.ToShorthandStringWithFractional(progress, 3, 1);
			string targetString = target.ToCeilingShorthandStringWithFractional(3, 1);
			string result = progressString + TooltipProgressSeparator + targetString;

			return result;
		}
		
		private void UpdateProgressOnTooltip()
		{
			string currentProgress = GetShorthandProgressText(_progressModel.Progress, _progressModel.Target);
			
			// Only one argument is supplied, so a template that references {1} or higher throws
			// FormatException.
			Widget.SetDescriptionText(String.Format(_descriptionWithoutProgress, currentProgress).ToUpperInvariant());
		}
		
		private async void OnWidgetClicked()
		{
			if (_infoModel.IsAuctionReady)
			{
				// Unsubscribing while the request is awaited stops repeated taps from publishing
				// more requests. Handlers are reattached only if the presenter was not disposed in
				// the meantime.
				UnSubscribeFromViewEvents();
				await _eventBusPublisher.PublishSimpleRequest("AuctionsInternalTopic", "StartAuctionRecovery");
				if (!IsDisposed)
				{
					SubscribeOnViewEvents();
				}
			}
			else
			{
				ChangeTooltipState();
			}
		}

		private void ChangeTooltipState()
		{
			if (_isTooltipActive)
			{
				_isTooltipActive = false;
				// _isTooltipActive is already false, so a pending ShowTooltipWithAutoClose that
				// wakes up here will not toggle the tooltip again.
				_autoCloseTcs?.TrySetResult(Unit.Nothing);
				Widget.HideTooltip();
				WidgetWidthDecreased();
				return;
			}

			_isTooltipActive = true;
			Widget.ShowTooltip();
			WidgetWidthIncreased(Widget.MaxWidth);
		}
		
		private void SubscribeOnViewEvents()
		{
			// Removing the handlers first means repeated calls never attach them twice.
			UnSubscribeFromViewEvents();

			Widget.WidgetViewClicked += OnWidgetClicked;
			Widget.OutOfWidgetViewClicked += ChangeTooltipState;
			Widget.InventoryClicked += OnInventoryClicked;
		}

		private void OnInventoryClicked()
		{
			InventoryClicked();
		}
		
		private void UnSubscribeFromViewEvents()
		{
			Widget.WidgetViewClicked -= OnWidgetClicked;
			Widget.InventoryClicked -= OnInventoryClicked;
			Widget.OutOfWidgetViewClicked -= ChangeTooltipState;
		}

		private void ResetTooltip()
		{
			_isTooltipActive = false;
			_autoCloseTcs?.TrySetResult(Unit.Nothing);
			Widget.ResetTooltip();
			WidgetWidthDecreased();
		}

		private async void ShowTooltipWithAutoClose()
		{
			// This opens the tooltip only because ShowAutoCloseTooltipForNewChallenge first resets
			// it to closed; otherwise the toggle would close it.
			ChangeTooltipState();
			_autoCloseTcs = new TaskCompletionSource<Unit>();
			SetupAutoCloseTask();
			await _autoCloseTcs.Task;

			// Closes only if the tooltip is still open and the presenter is alive; a manual close
			// or a reset has already cleared the flag.
			if (_isTooltipActive && !IsDisposed)
			{
				ChangeTooltipState();
			}
		}

		private async void SetupAutoCloseTask()
		{
			// Captures the current source so that this delay completes its own instance and not
			// one created by a later call.
			TaskCompletionSource<Unit> autoCloseTcs = _autoCloseTcs;
			await Task.Delay(TooltipCloseIntervalMs);
			autoCloseTcs.TrySetResult(Unit.Nothing);
		}

		protected override void OnViewDispose()
		{
			UnSubscribeFromViewEvents();
			base.OnViewDispose();
		}

		public Task ShowFlyingCaseAnimation()
		{
			return Widget.ShowFlyingCaseAnimation();
		}
	}
}
