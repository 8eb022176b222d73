/*
 * Reports whether the intro tutorial is at its Bye step, as read from the tutorial storage, and
 * logs the step it found.
 */
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.ClansMascot.Common.Storage;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Interactor
{
	public class MascotTutorialInteractor: IMascotTutorialInteractor
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotTutorialInteractor));

		private readonly IMascotTutorialStorage _tutorialStorage;
		
		public MascotTutorialInteractor (IMascotTutorialStorage tutorialStorage)
		{
			_tutorialStorage = tutorialStorage;
		}

		public bool IsByeByeStep()
		{
			var introTutorialPosition = _tutorialStorage.GetIntroTutorialStepPosition();
			// Only the Bye position gives true; any other stored position gives false.
			var isByeByeStep          = introTutorialPosition == MascotIntroTutorialStep.Bye;
			
			Log.Info($"{nameof(IsByeByeStep)} = '{isByeByeStep}'. Current step is '{introTutorialPosition}'.");
			
			return isByeByeStep;
		}
	}
}
