/*
 * Maps three message names on "PachinkoTopic" to their commands: the max-win lookup, the heat
 * tutorial popup and the game start.
 */
using System.Runtime.CompilerServices;
using EventBus;
using JetBrains.Annotations;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Pachinko.Command.EventBus
{
	[UsedImplicitly]
	public class PachinkoCommandBinder : GenericCommandBinder
	{
		public PachinkoCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "PachinkoTopic")
		{
			Bind("PachinkoGetMaxWin").To<GetPachinkoPossibleRewardCommand>().Build();
			Bind("PachinkoShowHeatTutorial").To<ShowPachinkoHeatTutorialPopupCommand>().Build();
			Bind("PlayPachinko").To<PlayPachinkoCommand>().Build();
		}
	}
}
