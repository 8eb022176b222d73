/*
 * Two event-bus request commands that forward to the tutorial service proxy. The availability
 * command checks the requested steps one at a time in request order and returns those the proxy
 * reports. The proceed command passes a step id to the proxy and wraps the boolean result.
 */
using System.Collections.Generic;
using EventBus.Extensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Tutorial.Api.Api;
using BRITEVEX.Tutorial.Contracts;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Tutorial.Command
{
	public class TutorialAvailabilityCommand : IEventBusRequestCommand<TutorialAvailabilityList, TutorialAvailabilityList>
	{
		private readonly ITutorialServiceProxy _tutorialServiceProxy;
		public TutorialAvailabilityCommand(ITutorialServiceProxy tutorialServiceProxy)
		{
			_tutorialServiceProxy = tutorialServiceProxy;
		}
		public async Task<TutorialAvailabilityList> Execute(TutorialAvailabilityList request, CancellationTokenSource cts)
		{
			var token = cts.Token;
			var available = new List<string>();

			// A null Steps array throws here. Cancellation does not stop the loop: it only keeps
			// steps checked after the token fires out of the result. For example, ["A","B","C"]
			// with A and C reported gives ["A","C"].
			foreach (var step in request.Steps)
			{
				if (await _tutorialServiceProxy.HasTutorial(step, true))
				{
					if (!token.IsCancellationRequested)
						available.Add(step);
				}
			}
			return new TutorialAvailabilityList {Steps = available.ToArray()};
		}
	}
	public class TutorialProceedCommand : IEventBusRequestCommand<ProceedStep, ProceedStepResult>
	{
		private readonly ITutorialServiceProxy _tutorialServiceProxy;
		public TutorialProceedCommand(ITutorialServiceProxy tutorialServiceProxy)
		{
			_tutorialServiceProxy = tutorialServiceProxy;
		}
		/// <summary>
		/// The token source is not used here; the result only reflects what ProcessStep returns.
		/// </summary>
		public async Task<ProceedStepResult> Execute(ProceedStep step, CancellationTokenSource cts)
		{
			var success = await _tutorialServiceProxy.ProcessStep(step.Id);
			return new ProceedStepResult {IsSuccessful = success};
		}
	}
}
