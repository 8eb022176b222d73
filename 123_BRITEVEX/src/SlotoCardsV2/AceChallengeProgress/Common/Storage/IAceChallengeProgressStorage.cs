/*
 * Read-only ace progress state: album, iteration, the current milestone and its image URL, and
 * milestone URLs keyed by string.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Storage
{
	internal interface IAceChallengeProgressStorage
	{
		int AlbumId { get; }
		int Iteration { get; }
		int CurrentMilestone { get; }
		string CurrentMilestoneImageUrl { get; }
		IReadOnlyDictionary<string, string> MilestoneUrls { get; }
    }
}
