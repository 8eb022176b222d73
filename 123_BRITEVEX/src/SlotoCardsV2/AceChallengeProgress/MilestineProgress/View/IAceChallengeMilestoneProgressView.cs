/*
 * Milestone progress screen that returns a bool and receives its progress image by URL.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.View
{
	internal interface IAceChallengeMilestoneProgressView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
		void SetMilestoneProgressUrl(string url);
    }
}
