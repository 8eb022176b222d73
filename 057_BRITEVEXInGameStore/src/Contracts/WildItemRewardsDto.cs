/*
 * Incoming list of wild item rewards, built by deserializing each nested dictionary into a new
 * WildItemRewardDto, keeping the same order.
 */
namespace BRITEVEX.InGameStore.Contracts
{
	using EventBus.Events.Data;
	using System.Collections.Generic;

	public class WildItemRewardsDto : IFastDeserializable
	{
		public WildItemRewardDto[] Rewards;

		public void Deserialize(IDictionary<string, object> data)
		{
			// The value must be an actual IDictionary<string, object>[] array, and an empty one
			// yields an empty Rewards array.
			var rewards = (IDictionary<string, object>[]) data[nameof(Rewards)];

			Rewards = new WildItemRewardDto[rewards.Length];
			for (var i = 0; i < rewards.Length; i++)
			{
				var reward = new WildItemRewardDto();
				reward.Deserialize(rewards[i]);

				Rewards[i] = reward;
			}
		}
	}
}
