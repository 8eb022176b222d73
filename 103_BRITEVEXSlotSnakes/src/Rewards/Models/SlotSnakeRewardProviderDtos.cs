/*
 * Data carriers for reward payloads: a free-spins grant, and a group of chip pool rewards, each
 * keyed by id.
 */
using System;
using SF.Common.Dto;

namespace BRITEVEX.SlotSnakes.Rewards.Models
{
    public class FSRewardDto : IDto
	{
		public Int32 freeSpinsAmount;
		public String freeSpinsType;
		public Double betValue;

		public String routeId;
	}

	public class ChipsPoolRewardsCollectionDto : IDto
	{
		public ChipPoolRewardDto[] poolRewards;

		public String groupId;
	}

	public class ChipPoolRewardDto : IDto
	{
		public String id;
		/// <summary>
		/// The amount is kept as text, not as a number.
		/// </summary>
		public String                    amount;
	}
}
