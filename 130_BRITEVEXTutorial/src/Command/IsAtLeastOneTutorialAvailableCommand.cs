/*
 * Reports whether any of the given tutorial types is available. A null array or disabled settings
 * give false. Otherwise the types are tried in order, and the method returns true at the first one
 * the single-type command accepts, so an empty array gives false.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Tutorial.Api.Command;

namespace BRITEVEX.Tutorial.Command
{
	internal class IsAtLeastOneTutorialAvailableCommand : IIsAtLeastOneTutorialAvailableCommand
	{
		private readonly ICommandFactory _commandFactory;
		private readonly ITutorialSettings _settings;

		public IsAtLeastOneTutorialAvailableCommand(ICommandFactory commandFactory, ITutorialSettings settings)
		{
			_commandFactory = commandFactory;
			_settings = settings;
		}

		public bool Execute(string[] tutorialTypes)
		{
			if (tutorialTypes == null || !_settings.IsEnabled)
				return false;

			foreach (var type in tutorialTypes)
			{
				// Takes a command from the factory for each type that is tried.
				if (_commandFactory.Get<IIsTutorialAvailableCommand>().Execute(type))
				{
					return true;
				}
			}

			return false;
		}
	}
}
