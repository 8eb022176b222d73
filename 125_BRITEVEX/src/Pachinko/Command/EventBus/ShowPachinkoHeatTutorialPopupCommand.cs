/*
 * Shows the heat tutorial popup. An overlay stays up while a separate command loads the popup, and
 * the loaded popup is then shown in the request's view context.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.View;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Pachinko.Command.EventBus
{
	[UsedImplicitly]
	public class ShowPachinkoHeatTutorialPopupCommand : EventBusCommand<ShowPachinkoHeatTutorialPrams>
	{
		private readonly IOverlayFactory _overlayFactory;
		private readonly ICommandFactory _commandFactory;

		public ShowPachinkoHeatTutorialPopupCommand(
			ResponseWithTopic responseWithTopic,
			IEventBusService busService,
			IOverlayFactory overlayFactory,
			ICommandFactory commandFactory
		)
			: base(responseWithTopic, busService)
		{
			_overlayFactory = overlayFactory;
			_commandFactory = commandFactory;
		}

		protected override async Task ProcessCommand(ShowPachinkoHeatTutorialPrams prams)
		{
			PachinkoHeatTutorialPopup tutorialPopup;
			// The overlay is disposed when this block ends, so it is gone before the popup is
			// shown or the command returns.
			using (_overlayFactory.Show(prams.ViewContext))
			{
				tutorialPopup = await _commandFactory
					.Get<PachinkoGetHeatTutorialPopupCommand>()
					.Execute(prams.Token);
			}
			// A popup that loads after cancellation is disposed instead of shown. A null popup
			// ends the command without showing anything.
			if (tutorialPopup == null || prams.Token.IsCancellationRequested)
			{
				tutorialPopup?.Dispose();
				return;
			}
			await prams.ViewContext.Show<Monosyne.Unit, AbstractNode>(tutorialPopup, prams.Token, null);
		}
	}
}
