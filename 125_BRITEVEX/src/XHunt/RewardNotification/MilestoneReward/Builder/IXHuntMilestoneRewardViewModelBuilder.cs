/*
 * Asynchronously turns a step-changed model into the milestone reward popup's view model.
 */
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Model;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.Builder
{
public interface IXHuntMilestoneRewardViewModelBuilder
{
Task<XHuntMilestoneRewardViewModel> Build(XHuntStepChangedModel stepChangedModel);
}
}
