/*
 * Base controller for the Snake map popup, whose result is a BoardMapResult. OnInitialize creates
 * the SnakeMap view and attaches its sound node as a child. Subclasses then fill the popup, set
 * _expiredUtcDateTime, call ShowPopup and finally base.OnStart. That last call builds a countdown
 * that every frame pulse advances, which keeps the timer text current and shows a game-over modal
 * when time runs out. The map popup's completed result becomes the controller's result. The frame
 * subscription is removed either on expiry or in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.FramePulse;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.BoardGame.Model.Enum;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Params;
using XLog;
using Monosyne;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Snakes.View;
using BRITEVEX.Snakes.View.Map;
using BRITEVEX.TextResources;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakeMapBaseController : UIControllerWithResultBase<BoardMapResult>
	{
		protected readonly API.ISnakesService SnakesService;
		private readonly GenericCommandProxy _cmdProxy;
		private readonly SnakeEventsSettings _snakeSettings;
		private readonly IDynamicAssetsService _assetsService;

		/// <summary>
		/// Created in OnInitialize; subclasses bind board data to it before calling ShowPopup.
		/// </summary>
		protected SnakeMap _popup;
		/// <summary>
		/// Subclasses must set this before OnStart, because the countdown works out the remaining
		/// time from it on each update.
		/// </summary>
		protected DateTime _expiredUtcDateTime;
		private readonly IFramePulse _framePulse;
		private Countdown _timerCountdown;
		private SnakeSounds _sounds;

		public SnakeMapBaseController(
			UIFactory uiFactory, 
			IOverlayFactory overlayFactory,
			API.ISnakesService snakesService,
			Game game,
			GenericCommandProxy cmdProxy,
			SnakeEventsSettings snakeSettings,
			IDynamicAssetsService assetsService) : base(uiFactory, overlayFactory)
		{
			SnakesService = snakesService;
			_framePulse = game.FramePulse;
			_cmdProxy = cmdProxy;
			_snakeSettings = snakeSettings;
			_assetsService = assetsService;
		}

		protected override void OnInitialize()
		{
			_popup = UIFactory.CreateAndInitialize<SnakeMap>();
			_popup.InfoBtnClick += InfoBtnClick;
			_sounds = UIFactory.CreateAndInitialize<SnakeSounds>();
			_popup.AddChild(_sounds);
		}

		protected override void OnStart()
		{
			InitializeFeatureAvailableTimer();
		}

		protected async Task ShowPopup()
		{
			_sounds.BackgroundSound_Play();

			// The controller completes only if it is still alive and the show was not cancelled,
			// which carries results such as Close or Expired outward.
			var result = await ViewContext.Show<BoardMapResult, AbstractNode>(_popup, StopToken);

			if (IsControllerAlive && result.IsCompleted)
				Complete(result.Result);
		}
		
		protected override void OnStop()
		{
			_sounds.BackgroundSound_Off();
		}

		/// <summary>
		/// Asks the assets service for text assets for every board under a loading overlay. Each
		/// key names a board: "boardPreview3" loses its prefix, parses to 3 and becomes index 2,
		/// and that board gets its preview from the value.
		/// </summary>
		protected async Task TrySetPreviewImages(BoardStorage mapModel)
		{
			Dictionary<string, string> imageUrlBase64 = null;

			using (OverlayFactory.Show(ViewContext))
				imageUrlBase64 = await _assetsService.GetTextAssets(mapModel.AssetId, SnakesAssetsComposer.GetBoardPreviewAssets(mapModel.MapModels.Length),StopToken);

			// The asset request can outlast the controller, and then the model is left untouched.
			if(IsControllerAlive == false)
				return;
			
			if (imageUrlBase64.Count > 0)
			{
				foreach (var url in imageUrlBase64.Keys)
				{
					var index = int.Parse(url.Replace("boardPreview", string.Empty)) - 1;
					mapModel.MapModels[index].SetPreviewUrl(imageUrlBase64[url]);
				}
			}
		}
		
		private void InitializeFeatureAvailableTimer()
		{
			// The countdown gets a delegate that recomputes the remaining time from the current
			// UTC clock on each update, a callback that refreshes the timer text, and ShowGameOver
			// for expiry.
			_timerCountdown = new Countdown(() => _expiredUtcDateTime - DateTime.UtcNow, UpdatePopupTimerText,
				ShowGameOver);
			// Unsubscribed both in ShowGameOver and in OnDispose.
			_framePulse.FramePulsate += PulseChanging;
		}

		private void PulseChanging(float elapsed)
		{
			_timerCountdown.Update();
		}

		private void UpdatePopupTimerText(TimeSpan timeSpan)
		{
			// The pattern escapes its colons, so they appear literally in the hours, minutes and
			// seconds format.
			var text = TimeFormatter.FormatTimeToEnd(timeSpan.Ticks, AppResources.SnakeExpiredPlural,
				AppResources.SnakeExpiredSingular, "hh\\:mm\\:ss");
			_popup.SetTimerText(text);
		}
		
		/// <summary>
		/// Background music stops while the tutorial command runs, and it resumes only if the
		/// controller survived that await.
		/// </summary>
		private async void InfoBtnClick()
		{
			_sounds.BackgroundSound_Off();

			var tutorialParams = new VideoTutorialParams()
			{
				MediaCacheId = _snakeSettings.MediaCacheId,
				MediaPath = _snakeSettings.MediaPath,
				SourceController = this,
				VideoTutorialFile = _snakeSettings.VideoTutorialFile
			};
			
			await _cmdProxy.Execute("BRITEVEX.Tutorial", "OpenVideoTutorial", tutorialParams);

			if(IsControllerAlive == false)
				return;
			
			_sounds.BackgroundSound_Play();
		}
		
		private async void ShowGameOver()
		{
			// Unsubscribing first stops countdown updates while the game-over modal is open.
			_framePulse.FramePulsate -= PulseChanging;
			using (var gamePopup = UIFactory.CreateAndInitialize<SnakeGameOverPopup>())
			{
				await ViewContext.ShowModal<Monosyne.Unit, AbstractNode>(gamePopup, StopToken);
				// When the modal returns, closing the map with Expired lets ShowPopup complete the
				// controller with that result.
				_popup.DoClose(BoardMapResult.Expired);
			}
		}
		
		protected override void OnDispose()
		{
			// Detaches the frame and button handlers before disposing the popup, so neither runs
			// against a disposed view.
			_framePulse.FramePulsate -= PulseChanging;
			_popup.InfoBtnClick -= InfoBtnClick;
			_popup.DisposeIfNotNull();
		}
	}
}
