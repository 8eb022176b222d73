/*
 * Decides whether to show a moves-received popup for a board, loads its remote assets, shows the
 * popup inside a locked view context, logs analytics and completes with the user's choice. OnStart
 * checks, in order, that the board is enabled, that the asset request succeeds, that the
 * controller is still alive, that the assets loaded, and then ShouldTrigger. Every early exit
 * calls CompleteDefault, so the caller always gets a result. HandleDiceReceivedPopupInternal
 * repeats the board-enabled and alive checks after each await, because either can change while
 * waiting. The popup's switcher choice is written back to BoardSettings, so it affects later
 * ShouldTrigger checks and default results.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core;
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using EventBus;
using EventBus.Extensions;
using JetBrains.Annotations;
using SF.Common.Messenger;
using SF.Common.View;
using SF.Common.UI;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.API.Exceptions;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Model.Dice;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.UI;
using BRITEVEX.BoardGame.ProcessController;
using BRITEVEX.BoardGame.Settings;
using BRITEVEX.BoardGame.View;
using BRITEVEX.Messaging;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.BoardGame.Controller
{
	/// <summary>
	/// T is the concrete popup type that UIFactory creates; the result carries the user's action
	/// and the new switcher setting.
	/// </summary>
	public class BoardMovesReceivedController<T> : UIControllerWithResultBase<MovesReceivedPopupResult>
		where T : MovesReceivedPopup
	{
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly BoardSettings _boardSettings;
		private readonly IBoardService _boardService;
		private readonly BoardMovesReceivedControllerParams _controllerParams;
		private readonly SlotomaniaAnalytics _slotomaniaAnalytics;
		private static readonly Logger Log = LogManager.Default.GetLogger("BoardMovesReceivedController");

		public BoardMovesReceivedController([NotNull] BoardMovesReceivedControllerParams controllerParams,
			[NotNull] UIFactory uiFactory,
			[NotNull] IOverlayFactory overlayFactory,
			[NotNull] IRemoteAssetsHandler assetsHandler,
			[NotNull] SlotomaniaAnalytics slotomaniaAnalytics
		) : base(uiFactory, overlayFactory)
		{
			_controllerParams = controllerParams;
			_assetsHandler = assetsHandler;
			_slotomaniaAnalytics = slotomaniaAnalytics;
			_boardSettings = controllerParams.BoardSettings;
			_boardService = controllerParams.BoardService;
		}
		/// <summary>
		/// OnHud shows the popup for any source except Vip. InBoard shows it when the popup switch
		/// is on, when maximum moves are reached and no alternative showing behaviour is set, or
		/// when the source isn't Vip. For example, a Vip source with the switch off and maximum
		/// moves reached shows only if HasAlternativeShowingBehaviour is false. Any other location
		/// yields false.
		/// </summary>
		private bool ShouldTrigger
		{
			get
			{
				switch (_controllerParams.Location)
				{
					case MovesReceivedLocation.OnHud:
						return _controllerParams.Model.SourceType != MovesReceivedSourceType.Vip;
					case MovesReceivedLocation.InBoard:
						return _boardSettings.IsMovesReceivedPopupEnabled
							 || (_controllerParams.Model.IsReachedMaximumMoves && !_controllerParams.HasAlternativeShowingBehaviour)
							 || _controllerParams.Model.SourceType != MovesReceivedSourceType.Vip;
				}
				return false;
			}
		}

		protected override void OnInitialize()
		{
		}

		/// <summary>
		/// Nothing awaits this async void method, so failures in the asset request and in the popup
		/// flow are caught here and turned into a default completion.
		/// </summary>
		protected override async void OnStart()
		{
			if (!_boardService.IsBoardEnabled)
			{
				Log.Warn("Moves received popup was not shown. Time is out.");
				SendSkippedEvent("timeout");
				CompleteDefault();
				return;
			}
			bool assetsLoaded;
			try
			{
				// StopToken lets the request end when the controller stops. A thrown exception
				// ends the flow without an analytics event, while a false result sends an
				// impression-fail event.
				assetsLoaded = await _assetsHandler.RequestAndWait(_controllerParams.AssetsTag, StopToken);
			}
			catch (Exception e)
			{
				Log.Warn($"Moves received popup assets request failed: {e}");
				CompleteDefault();
				return;
			}
			// Checked after the await because the controller may have been stopped while assets
			// were loading.
			if (!IsControllerAlive)
			{
				CompleteDefault();
				return;
			}
			if (!assetsLoaded)
			{
				SendImpressionFailEvent();
				CompleteDefault();
				return;
			}
			if (ShouldTrigger)
			{
				try
				{
					// The view context lock is held for the whole popup flow and released by the
					// using block, also when an exception is thrown.
					using (var viewContext = await ViewContext.Lock())
					{
						await HandleDiceReceivedPopupInternal(_controllerParams.Model, viewContext);
					}
				}
				catch (Exception e)
				{
					Log.Warn($"Moves received popup flow failed: {e}");
					CompleteDefault();
				}
				return;
			}
			SendSkippedEvent("not_allowed");
			CompleteDefault();
		}

		/// <summary>
		/// Completes without a user action, passing the current popup-switch setting to the result.
		/// </summary>
		private void CompleteDefault()
		{
			Complete(MovesReceivedPopupResult.CloseResult(_boardSettings.IsMovesReceivedPopupEnabled));
		}

		private async Task HandleDiceReceivedPopupInternal(BoardMovesReceivedModel model, IViewContext context)
		{
			// Checked again because the board can be disabled while assets were loading.
			if (!_boardService.IsBoardEnabled)
			{
				Log.Warn("Moves received popup was not shown. Time is out during resources load.");
				SendSkippedEvent("timeout");
				CompleteDefault();
				return;
			}
			var popup = await UIFactory.CreateAndInitializeAsync<T>(StopToken);
			if (!IsControllerAlive)
			{
				CompleteDefault();
				return;
			}
			// The switcher starts from the current setting; the moves info shows the received
			// count and the maximum count.
			popup.WithPopupSwitcherInfo(_boardSettings.IsMovesReceivedPopupEnabled)
				.WithReceiveMovesInfo(model.MovesCount, model.MaxMovesCount);
			// The impression-success event is sent once the popup instance exists, before it is
			// shown.
			SendImpressionSuccessEvent();
			var result = await this.CreateAndShowPopup(OverlayFactory, () => popup, context, null, StopToken);
			// If the controller is dead or the popup ended without completing, the default result
			// is used and no action event is sent.
			if (!IsControllerAlive || !result.IsCompleted)
			{
				CompleteDefault();
				return;
			}
			// Stores the user's switcher choice before the result is reported, so later
			// moves-received checks use it.
			_boardSettings.IsMovesReceivedPopupEnabled.Value = result.Result.NeedShowAllMovesPopups;
			// Each known action maps to an analytics label; any other action sends no event but
			// still completes with the popup's result.
			switch (result.Result.Action)
			{
				case MovesReceivedPopupResult.ResultAction.Later:
					SendActionEvent(model, "later_btn");
					break;
				case MovesReceivedPopupResult.ResultAction.OpenBoard:
					SendActionEvent(model, "roll_now_btn");
					break;
				case MovesReceivedPopupResult.ResultAction.Close:
					SendActionEvent(model, "x_btn");
					break;
			}
			Complete(result.Result);
		}

		/// <summary>
		/// All four events pass the counts as strings and the board type formatted with "G", which
		/// gives the enum's name.
		/// </summary>
		private void SendActionEvent(BoardMovesReceivedModel model, string userAction)
		{
				_slotomaniaAnalytics.LogEvent(ES.TokensReceivedDialogActionEvent(model.MaxMovesCount.ToString(), model.MovesCount.ToString(), model.EventId, userAction, _controllerParams.BoardService.BoardType.ToString("G")));
		}
		/// <summary>
		/// Logs locally and then sends a skipped event with the given reason, such as timeout or
		/// not_allowed.
		/// </summary>
		private void SendSkippedEvent(string reason)
		{
			Log.Info($"MovesReceivedPopup skipped. Moves count: {_controllerParams.Model.MovesCount}");
			_slotomaniaAnalytics.LogEvent(ES.TokensReceivedDialogSkippedEvent(_controllerParams.Model.MaxMovesCount.ToString(), _controllerParams.Model.MovesCount.ToString(), _controllerParams.Model.EventId, _controllerParams.BoardService.BoardType.ToString("G"), reason));
		}

		private void SendImpressionFailEvent()
		{
			_slotomaniaAnalytics.LogEvent(ES.TokensReceivedDialogImpressionFailEvent(_controllerParams.Model.MaxMovesCount.ToString(), _controllerParams.Model.MovesCount.ToString(), _controllerParams.Model.EventId, _controllerParams.BoardService.BoardType.ToString("G")));
		}

		private void SendImpressionSuccessEvent()
		{
			_slotomaniaAnalytics.LogEvent(ES.TokensReceivedDialogImpressionSuccessEvent(_controllerParams.Model.MaxMovesCount.ToString(), _controllerParams.Model.MovesCount.ToString(), _controllerParams.Model.EventId, _controllerParams.BoardService.BoardType.ToString("G")));
		}

		protected override void OnStop()
		{
		}
		protected override void OnDispose()
		{
		}
	}
}
