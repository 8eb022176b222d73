/*
 * Milestone reward popup contract: it raises CollectClicked, returns a Unit result, and takes its
 * background, title and icon visuals by string along with counts and a final-state flag.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;
using System;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.View
{
public interface IXHuntMilestoneRewardPopup : IContentViewWithResult<Monosyne.Unit, AbstractNode>
{
event Action CollectClicked;

void SetFinalState(bool isFinal);

void SetBackgroundUrl(string url);

void SetCollectBackground(string url);

void SetTitle(string url);

void SetHuntIcon(string url);

/// <summary>
/// The position argument picks the reward slot, and the same value lets SetRewardIcon,
/// SetRewardText and SetRewardBackground address one slot.
/// </summary>
void SetRewardIcon(AbstractNode icon, int position);

void SetRewardText(string txt, int position);

void SetRewardBackground(string url, int position);

void SetPrizesCount(int number);

void SetMilestoneNumber(int number);
}
}
