/*
 * Presents a time-limited event island on the saga world map. The constructor shows a dynamic icon
 * if the asset provider has one, fills the countdown text, and starts a periodic GameTimer whose
 * ticks refresh the text. When no time remains, it stops the timer, removes the tick handler and
 * raises EventIslandExpired; clicks are forwarded as IslandClicked with the preview model.
 * Disposing the view removes the dynamic icon and unhooks the timer and click handlers.
 */
using System;
using SF.Common.UI.Controls.V3;
using SF.Common.Time;
using SF.Common.Utils;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.View.Interface;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaWorldEventIslandPresenter : PresenterBase<ISagaWorldEventIslandView>
	{
		public class SagaWorldEventIslandPresenterParameters
		{
			public readonly SagaIslandPreviewModel EventIslandModel;
			public readonly SagaDynamicAssetsProvider AssetsProvider;

			public SagaWorldEventIslandPresenterParameters(SagaIslandPreviewModel eventIslandModel, SagaDynamicAssetsProvider assetsProvider)
			{
				EventIslandModel = eventIslandModel;
				AssetsProvider = assetsProvider;
			}
		}

		private const float Second = 1000f;
		/// <summary>
		/// Template handed to the plural text resolver, initialized from the art under
		/// ViewContainer; the resolver is then used to format the countdown text.
		/// </summary>
		private const string PluralDayTemplate = "plural_day_{0}";

		public event Action<SagaIslandPreviewModel> IslandClicked = a => { };
		public event Action EventIslandExpired = () => { };

		private readonly SagaIslandPreviewModel _previewModel;
		private readonly GameTimer _iconTimer;
		private readonly IPluralTextResolver _pluralDayTextResolver;
		private readonly IDateTimeService _dateTimeService;

		private SagaDynamicAssetsProvider _assetProvider;

		public SagaWorldEventIslandPresenter(PresenterParameters parameters, SagaWorldEventIslandPresenterParameters eventIslandParameters,
			IPluralTextResolver textResolver, IDateTimeService dateTimeService) : base(parameters)
		{
			_dateTimeService = dateTimeService;

			_previewModel = eventIslandParameters.EventIslandModel;
			_assetProvider = eventIslandParameters.AssetsProvider;

			_pluralDayTextResolver = textResolver.InitFromArt(ViewContainer, PluralDayTemplate);

			View.EventIslandClicked += OnEventIslandClicked;

			// Created with Second (1000f) as its period in ScaledPeriodic mode.
			_iconTimer = new GameTimer(Second, GameTimer.TimerMode.ScaledPeriodic);
			// Stopped right after creation and started in ActivateTimer after an immediate
			// first tick while time remains, so the text is filled before the first period passes.
			_iconTimer.Stop();
			_iconTimer.Elapsed += OnTimerTick;

			SetIcon();
			ActivateTimer();
		}

		private void SetIcon()
		{
			var result = _assetProvider.TryGet("eventIslandImage", out ImageStreamNode icon);
			// A found asset hides the default icon and shows the dynamic one; otherwise the
			// default stays visible and the dynamic one is hidden.
			View.SetDefaultIconHidden(result);
			View.SetDynamicIconHidden(!result);
			if (result)
			{
				View.SetIcon(icon);
			}
		}

		private void OnEventIslandClicked()
		{
			IslandClicked.Invoke(_previewModel);
		}

		private void ActivateTimer()
		{
			// An island already expired here is reported on the first period, once handlers
			// have subscribed.
			if (TimeLeft().Ticks > 0)
			{
				OnTimerTick();
			}
			_iconTimer.Start();
		}

		private void OnTimerTick()
		{
			var timeSpan = TimeLeft();

			// At zero or below, the island is treated as expired; the text is not updated on that
			// tick.
			if (timeSpan.Ticks > 0)
			{
				SetTimerText(timeSpan);
			}
			else
			{
				ActionOnTimerExpired();
			}
		}

		private TimeSpan TimeLeft()
		{
			// Returns zero once the expiration is not later than now; otherwise it returns the
			// millisecond difference, e.g. expiration 90 s ahead gives 90000 ms. UtcNow is read
			// twice, so the two readings can differ slightly.
			return _previewModel.Expiration > _dateTimeService.UtcNow()
				? TimeSpan.FromMilliseconds(_previewModel.Expiration.ToUnixTimeTotalMilliseconds() -
											_dateTimeService.UtcNow().ToUnixTimeTotalMilliseconds())
				: TimeSpan.Zero;
		}

		private void SetTimerText(TimeSpan timeSpan)
		{
			var timerText = TimeFormatter.FormatTimeToEnd(timeSpan.Ticks, _pluralDayTextResolver);
			View.SetTimerText(timerText);
		}

		private void ActionOnTimerExpired()
		{
			// Unsubscribing before raising the event means the expiry is reported once, even if
			// the timer would fire again.
			UnsubscribeFromTimer();
			EventIslandExpired.Invoke();
		}

		private void UnsubscribeFromTimer()
		{
			_iconTimer.Stop();
			_iconTimer.Elapsed -= OnTimerTick;
		}

		protected override void OnViewDispose()
		{
			View.RemoveDynamicIcon();
			// Calling this after expiry already ran is harmless: removing an unsubscribed handler
			// with -= does nothing.
			UnsubscribeFromTimer();
			View.EventIslandClicked -= OnEventIslandClicked;
			base.OnViewDispose();
		}
	}
}
