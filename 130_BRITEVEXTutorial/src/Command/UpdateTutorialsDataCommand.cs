/*
 * Refreshes tutorial data by returning the task from the service's RetrieveTutorials unchanged, so
 * callers wait for the service's own work and see its failures.
 */
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Service;
using System.Threading.Tasks;

namespace BRITEVEX.Tutorial.Command
{
	internal class UpdateTutorialsDataCommand : IUpdateTutorialsDataCommand
	{
		private readonly ITutorialService _tutorialService;

		public UpdateTutorialsDataCommand(ITutorialService tutorialService)
		{
			_tutorialService = tutorialService;
		}

		public Task Execute()
		{
			return _tutorialService.RetrieveTutorials();
		}
	}
}
