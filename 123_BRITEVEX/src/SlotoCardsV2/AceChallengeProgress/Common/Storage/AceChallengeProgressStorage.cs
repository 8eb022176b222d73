/*
 * Holds the state of one progress flow. The loading interactor writes to it through the mutable
 * interface, and the milestone interactor reads from it through the read-only interface.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Storage
{
	internal class AceChallengeProgressStorage : IAceChallengeProgressStorage, IAceChallengeProgressStorageMutable
	{
		private Dictionary<string, string> _milestoneUrls;

		public int AlbumId { get; set; }

		public int Iteration { get; set; }

		public int CurrentMilestone { get; set; }

		public string CurrentMilestoneImageUrl { get; set; }

		/// <summary>
		/// Null until SetMilestoneUrls runs; the caller's dictionary reference is kept as is.
		/// </summary>
		public IReadOnlyDictionary<string, string> MilestoneUrls => _milestoneUrls;

		public void SetMilestoneUrls(Dictionary<string, string> milestoneUrls)
		{
			_milestoneUrls = milestoneUrls;
		}
	}
}
