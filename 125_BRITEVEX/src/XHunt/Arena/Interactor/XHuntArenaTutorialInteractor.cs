/*
 * Wraps the tutorial service for the arena. The tutorial type is resolved once, at construction,
 * from the config for the context's ChaseId. Both methods keep the mutable storage's
 * IsTutorialAvailable flag in step with what the service reports.
 */
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Api;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Storage;


namespace BRITEVEX.XHunt.Arena.Interactor
{
	public class XHuntArenaTutorialInteractor : IXHuntArenaTutorialInteractor
	{
		private readonly ITutorialServiceProxy _tutorialService;
		private readonly string _tutorialType;
		private readonly IXHuntTutorialStorageMutable _storage;

		public XHuntArenaTutorialInteractor(
			ITutorialServiceProxy tutorialService,
			IXHuntContext context,
			IXHuntTutorialStorageMutable storage,
			IXHuntConfigProvider configProvider
		)
		{
			_tutorialService = tutorialService;
			_tutorialType = configProvider.GetTutorialType(context.ChaseId);
			_storage = storage;
		}

		public async Task<bool> IsTutorialAvailable()
		{
			// The service result is stored in the flag as well as returned.
			var tutorialAvailable = await _tutorialService.HasTutorial(_tutorialType, false);
			_storage.IsTutorialAvailable = tutorialAvailable;
			return tutorialAvailable;
		}
		public async Task CompleteTutorial()
		{
			await _tutorialService.ProcessStep(_tutorialType);
			// The flag is cleared only after ProcessStep finishes; if ProcessStep throws, the flag
			// keeps its earlier value.
			_storage.IsTutorialAvailable = false;
		}


	}
}
