/*
 * Shows collected reward models, can start auto closing, exposes animation placeholders, and
 * raises collect and rewards displayed events.
 */
using System;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.SurpriseGift.Contract
{
    public interface ILevelMapSurpriseGiftPresenter
    {
        event Action CollectClicked;
        event Action RewardsDisplayed;
        ILevelMapExternalAnimationsParameters AnimationsParameters { get; }
        void ShowCollectedRewards(LevelMapRewardModel[] rewardsList);
        void StartAutoClose();
    }
}
