/*
 * Plain data for one trophy panel, read by the main panel presenter: TrophiesIndex is the id
 * passed back to GetTrophyInfo, State picks which description view is bound, and TrophiesType
 * marks the purple reward entry.
 */
using System.Collections.Generic;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Reward;

namespace BRITEVEX.Trophies.MainPanel.Model
{
	public class TrophiesPanelViewData
	{
	    public int TrophiesIndex;
        public TrophiesState State;
	    /// <summary>
	    /// Starts as an empty list, so a new instance has no null Rewards.
	    /// </summary>
	    public List<TrophiesRewardSku> Rewards = new List<TrophiesRewardSku>();
        public float? ProgressAmount;
        public long? CollectedCount;
        public long LastCollectedDate;
        public TrophiesType TrophiesType;
        public string ImageUrl;
        public string Title;
        public bool Eligibility;
        public bool IsSelected;
        public string TrophyGroup;
        public string DescriptionResource;
        public bool UseImg;
        public bool ShowExpandBtn;
	}
}
