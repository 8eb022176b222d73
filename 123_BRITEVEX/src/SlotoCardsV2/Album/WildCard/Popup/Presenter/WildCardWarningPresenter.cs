/*
 * Shows the close warning modal with a countdown to the game's expiry and completes with the
 * chosen result. A modal that does not finish as completed gives Cancel, and an exception gives
 * Stay. Since the caller completes only on Close, in both cases the picking popup stays open.
 */
#nullable enable
using System;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
	internal class WildCardWarningPresenter : PresenterBase<CloseWarningResult>
	{
		private readonly IWildCardWarningOnCloseView _view;
		private readonly IViewContext _viewContext;
		private readonly Parameters _parameters;

		public WildCardWarningPresenter(IWildCardWarningOnCloseView view, IViewContext viewContext, Parameters parameters)
		{
			_view = view;
			// Uses its own child context, which OnDispose disposes.
			_viewContext = viewContext.CreateChild(default);
			_parameters = parameters;
		}

		protected override Task OnInitialize()
		{
			Observable.FromAsync(ShowPopup)
				.Then(Complete, this.DisposeToken)
				.Catch<Unit>(OnException, Unit.Nothing, this.DisposeToken);

			return Task.CompletedTask;
		}

		protected override void OnDispose()
		{
			_viewContext.Dispose();
		}

		private async Task<CloseWarningResult> ShowPopup()
		{
			InitializeTimer();
			// The cast lets ShowModal treat the view as one that returns a CloseWarningResult.
			var result = await _viewContext.ShowModal((IContentViewWithResult<CloseWarningResult, AbstractNode>)_view, this.DisposeToken);

			// Anything other than a completed result, such as disposal during display, becomes
			// Cancel.
			return result.IsCompleted ? result.Result : CloseWarningResult.Cancel;
		}

		private void InitializeTimer()
		{
			// The expiry is held as a long, so large millisecond timestamps stay exact in this
			// subtraction.
			var timerData = new TimerData(_parameters.ExpirationTime - DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
			AddChild<TimerPresenter, ITimerView, TimerData>(_view, timerData);
		}

		private void OnException(Exception exception)
		{
			Complete(CloseWarningResult.Stay);
		}

		/// <summary>
		/// Carries the expiry as Unix milliseconds, the same unit InitializeTimer subtracts from
		/// now.
		/// </summary>
		public class Parameters
		{
			public Parameters(long expirationTime)
			{
				ExpirationTime = expirationTime;
			}

			public long ExpirationTime { get; }
		}
	}
}
