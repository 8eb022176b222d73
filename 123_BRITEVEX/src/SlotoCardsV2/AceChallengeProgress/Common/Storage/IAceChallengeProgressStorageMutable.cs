/*
 * Mutable progress storage with setters for the scalar fields. Milestone URLs are read-only here
 * and are replaced only through SetMilestoneUrls.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Storage
{
	internal interface IAceChallengeProgressStorageMutable
	{
		int AlbumId { get; set; }
		int Iteration { get; set; }
		int CurrentMilestone { get; set; }
		string CurrentMilestoneImageUrl { get; set; }

		IReadOnlyDictionary<string, string> MilestoneUrls { get; }
		void SetMilestoneUrls(Dictionary<string, string> milestoneUrls);
    }
}
