/*
 * Answers milestone lookups for the expanded panel by searching the milestones of the user state
 * in storage; each lookup returns null when nothing matches.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Storage;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
	internal class StarterKitExpandedPanelInteractor : IStarterKitExpandedPanelInteractor
	{
		private readonly IStarterKitUserStateStorage _stateStorage;

		public StarterKitExpandedPanelInteractor(IStarterKitUserStateStorage stateStorage)
		{
			_stateStorage = stateStorage;
		}
		
		/// <summary>
		/// The user state builder sets Id to the milestone's index after sorting by points.
		/// </summary>
		public StarterKitMilestoneModel GetMilestoneModelById(int id)
		{
			return _stateStorage.StarterKitUserState.StarterKitMilestones
				.Where(m => m.Id == id)
				.FirstOrDefault();
		}

		public StarterKitMilestoneModel GetLastMilestoneModel()
		{
			return _stateStorage.StarterKitUserState.StarterKitMilestones.FirstOrDefault(milestoneModel => milestoneModel.IsFinal);
		}

		public StarterKitMilestoneModel GetCurrentMilestoneModel()
		{
			// With milestones in points order, this gives the last achieved milestone when any is
			// achieved, otherwise the first one still to reach.
			return _stateStorage.StarterKitUserState.StarterKitMilestones.FirstOrDefault(m => m.IsLastAchieved || m.IsNextToAchieve);
		}
	}
}
