/*
 * Event-bus command that plays a video tutorial. It builds the video URL from the params and keeps
 * an overlay up for the whole sequence. It then creates a video player, wraps the player in an
 * in-app popup without a control panel, and shows that popup on the source controller. After the
 * player and the popup are each created, a failure or a requested stop on the controller's token
 * returns early, and the using block disposes the overlay on every exit.
 */
using Autofac;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Shared.InApp.Views;
using BRITEVEX.Shared.VideoPlayer;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.Controllers.Infra;
using SF.Common.Controllers.Extensions;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.VideoPlayer.Factory;

namespace BRITEVEX.Tutorial.Command
{
	internal class OpenVideoTutorialCommand : EventBusCommand<VideoTutorialParams>
	{
		private readonly IOverlayFactory _overlayFactory;
		private readonly IComponentContext _componentContext;
		private readonly ICommandFactory _commandFactory;

		private string _videoUrl;

		public OpenVideoTutorialCommand(IOverlayFactory overlayFactory, ResponseWithTopic responseWithTopic,
			IEventBusService busService, IComponentContext componentContext, ICommandFactory commandFactory) : base(
			responseWithTopic, busService)
		{
			_overlayFactory = overlayFactory;
			_componentContext = componentContext;
			_commandFactory = commandFactory;
		}

		protected override async Task ProcessCommand(VideoTutorialParams param)
		{
			// Nothing is inserted between the parts, so MediaPath must already end with a
			// separator. For example, "media/" + "intro.mp4" with cache id 7 gives
			// "media/intro.mp4?cache=7".
			_videoUrl =
				$"{param.MediaPath}{param.VideoTutorialFile}?cache={param.MediaCacheId}";

			var controller = param.SourceController;
			using (_overlayFactory.Show(controller.ViewContext))
			{
				var videoPlayerResult = await _commandFactory.Get<CreateVideoPlayerCommand>()
					.Execute(controller.ViewContext, controller.StopToken, _videoUrl);
				if (!videoPlayerResult.IsSuccess || controller.StopToken.IsCancellationRequested)
					return;

				var videoInApp = _componentContext.Resolve<InAppVideoPopup>()
					.SetData(videoPlayerResult.VideoPlayer, true, null)
					.WithoutControlPanel();

				var popupResult = await controller.Create(_overlayFactory, () => videoInApp);
				// Checked again because the controller may have been stopped while the popup was
				// being created; an incomplete result also ends the command without showing
				// anything.
				if (controller.StopToken.IsCancellationRequested || !popupResult.IsCompleted)
					return;

				// The popup is disposed once ShowPopup's task finishes, before the overlay's using
				// block ends.
				using (var videoPopup = popupResult.Result)
				{
					await controller.ShowPopup(videoPopup, linkedToken: controller.StopToken);
				}
			}
		}
	}
}
