using EventBus;

using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.ShinyChallenge.Bootstrap.Command
{
	internal class ShinyChallengeCommandsBinder: GenericCommandBinder
	{
		/// <summary>
		/// Maps the "ShinyChallenge" command under the "BRITEVEX.ShinyChallenge" prefix to the command
		/// that checks the feature flag before opening.
		/// </summary>
		public ShinyChallengeCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.ShinyChallenge") =>
			Bind("ShinyChallenge").To<OpenShinyChallengeEventBusCommand>().Build();
	}
}
