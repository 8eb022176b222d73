/*
 * Supplies a contributive bonus configuration with resource tag patterns, a bonus container and a
 * notifier, all built from the services passed to the constructor. The container and its showing
 * behaviour share the caller's cancellation token, and the notifier gets the machine ids it is
 * created with.
 */
using EventBus;
using BRITEVEX.ContributiveBonus.Configuration;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using System.Threading;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory
{
	public class TrillionaireFactoryConfiguration : IContributiveBonusConfiguration
	{
		private readonly IEventBusService _eventBusService;
		private readonly UIFactory _uiFactory;
		private readonly ICanvasFactoryProvider _canvasFactoryProvider;

		public TrillionaireFactoryConfiguration(IEventBusService eventBusService, UIFactory uiFactory, ICanvasFactoryProvider canvasFactoryProvider)
		{
			_eventBusService = eventBusService;
			_uiFactory = uiFactory;
			_canvasFactoryProvider = canvasFactoryProvider;
		}
		public string[] ResourceTags
		{
			// Returns a new array on each read, so a caller that edits it cannot change what
			// others see; each tag keeps a {0} format placeholder.
			get => new string[]
			{
				"trillionaire_factory_indicator_{0}",
				"trillionaire_factory_mini_game_{0}",
				"trillionaire_factory_popup_{0}",
			};
		}
		public IContributeBonusContainer CreateBonusContainer(CancellationToken token)
		{
			return new TrillionaireFactoryContainer(_eventBusService, new TrillionaireFactoryShowingBehaviour(_uiFactory, _canvasFactoryProvider, token), token);
		}

		public IContributiveBonusNotifier CreateNotifier(int[] machineIds)
		{
			return new TrillionaireFactoryNotifier(_eventBusService, machineIds);
		}
	}
}
