using EventBus;

using SM.EventBusExtensions.Commands;

namespace BRITEVEX.ShinyChallenge.Bootstrap.Command
{
	internal class ShinyChallengeCommandsBinder: GenericCommandBinder
	{
		/// <summary>
		/// Maps the "ShinyChallenge" command under the "SM.ShinyChallenge" prefix to the command
		/// that checks the feature flag before opening.
		/// </summary>
		public ShinyChallengeCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "SM.ShinyChallenge") =>
			Bind("ShinyChallenge").To<OpenShinyChallengeEventBusCommand>().Build();
	}
}
