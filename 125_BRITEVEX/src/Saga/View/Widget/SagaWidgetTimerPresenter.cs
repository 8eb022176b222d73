/*
 * Shows a countdown to the saga's end time on the widget, refreshed every second by an auto-reset
 * timer. UpdateView swaps in a new lobby model, renders at once and restarts the ticking.
 * OnViewDispose stops the timer and unsubscribes from it. The countdown is visible only while the
 * remaining time is strictly between zero and seven days.
 */
namespace BRITEVEX.Saga.View.Widget
{
	using System;
	using Monosyne;
	using Monosyne.Ext.Utils;
	using Model;
	using Presenters.Presenter;
	using SF.Common.Time;
	using SF.Common.Utils;
	using BRITEVEX.Localization.API.PluralText;

	public class SagaWidgetTimerPresenter : PresenterBase<ISagaWidgetTimerView>
	{
		private const int DaysToShowTimer = 7;
		private const int IntervalMs = 1000;
		private readonly GameTimer _secondsTicker;
		private readonly IDateTimeService _dateTimeService;
		private readonly IPluralTextResolver _pluralTextResolver;
		private SagaLobbyInfoModel _sagaLobbyInfo = SagaLobbyInfoModel.Empty;

		public SagaWidgetTimerPresenter(PresenterParameters parameters, IPluralTextResolver pluralTextResolver, IDateTimeService dateTimeService) : base(parameters)
		{
			_secondsTicker = new GameTimer(IntervalMs, GameTimer.TimerMode.AutoReset);
			_secondsTicker.Elapsed += OnTick;
			// Kept stopped until UpdateView supplies a model.
			_secondsTicker.Stop();

			_pluralTextResolver = pluralTextResolver;
			_dateTimeService = dateTimeService;
			// Loads plural day labels from the view's text nodes whose ids follow the dayTxt_{0}
			// pattern, such as dayTxt_one and dayTxt_few.
			_pluralTextResolver.InitFromArt(View.Texts, "dayTxt_{0}");
		}

		public void UpdateView(SagaLobbyInfoModel model)
		{
			// Stopped before the model is swapped and restarted after an immediate render, so the
			// new state shows without waiting a full second.
			_secondsTicker.Stop();
			_sagaLobbyInfo = model;
			OnTick();
			_secondsTicker.Start();
		}

		private void OnTick()
		{
			var ts = (_sagaLobbyInfo.EndTime - _dateTimeService.UtcNow());

			// For example, an end time three days away shows the timer, while one eight days away
			// or already past hides it; exactly seven days also hides it.
			if (ts > TimeSpan.Zero && ts < TimeSpan.FromDays(DaysToShowTimer))
			{
				View.ShowTimer();
				View.SetTimer(TimeFormatter.FormatTimeToEnd(ts.Ticks, _pluralTextResolver));
			}
			else
			{
				View.HideTimer();
			}
		}

		protected override void OnViewDispose()
		{
			base.OnViewDispose();
			_secondsTicker.Stop();
			_secondsTicker.Elapsed -= OnTick;
		}
	}
}
