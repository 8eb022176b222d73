/*
 * Tracks one coupon group's daily limits and the stats for each type inside it. Send and collect
 * totals are summed over all types in the group and compared with the shared limits. The
 * constructor computes the flags, and AddReceivers and AddCollected recompute them, so they stay
 * current only when changes go through those methods.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.Model
{
	public class CouponGroupStatsModel
	{
		/// <summary>
		/// Both limits are zero, so both limit flags are true as soon as it is constructed.
		/// </summary>
		public static CouponGroupStatsModel Empty = new CouponGroupStatsModel(CouponGroupType.Unknown, 0, 0, new CouponStatsModel[0]);

		public readonly CouponGroupType GroupType;
		public readonly int SendLimit;
		public readonly int CollectLimit;

		public readonly Dictionary<CouponType, CouponStatsModel> CouponStats;

		public CouponGroupStatsModel(
			CouponGroupType groupType,
			int sendLimit,
			int collectLimit,
			CouponStatsModel[] couponStats)
		{
			GroupType = groupType;
			SendLimit = sendLimit;
			CollectLimit = collectLimit;
			CouponStats = couponStats.ToDictionary(cs => cs.Type, cs => cs);

			RecalculateSendingLimitReach();
			RecalculateCollectLimitReach();
		}

		public int AlreadySendAmount { get; private set; }
		public bool IsSendingLimitReached { get; private set; }
		public bool IsCollectingLimitReached { get; private set; }

		public bool IsContainsCouponType(CouponType type)
		{
			return CouponStats.ContainsKey(type);
		}

		public bool IsAllowedToSend(CouponType type, string friendId)
		{
			if (IsSendingLimitReached)
			{
				return false;
			}

			// Below the limit, a friend who already received this type is still refused.
			return !IsUserInReceivers(type, friendId);
		}

		public bool IsUserInReceivers(CouponType type, string friendId)
		{
			//если сюда попал тип, которого нет при десериализации - то проверку не проходим, слать можно.
			return CouponStats.TryGetValue(type, out var cs) && cs.HasBeenSendToThisFriend(friendId);
		}

		public void AddReceivers(CouponType type, string[] friendIds)
		{
			var stats = GetCouponStatsModel(type);
			stats.AddReceivers(friendIds);

			RecalculateSendingLimitReach();
		}

		private CouponStatsModel GetCouponStatsModel(CouponType type)
		{
			// A type missing from the server stats gets a zero entry on its first write, and that
			// entry then counts toward the group totals.
			if (!CouponStats.TryGetValue(type, out var stats))
			{
				stats = new CouponStatsModel(type, 0, 0, new HashSet<string>());
				CouponStats.Add(type, stats);
			}

			return stats;
		}

		public void AddCollected(CouponType type, int collectedAmount = 1)
		{
			var stats = GetCouponStatsModel(type);
			stats.AddCollected(collectedAmount);

			RecalculateCollectLimitReach();
		}

		private void RecalculateSendingLimitReach()
		{
			AlreadySendAmount = CouponStats.Sum(cs => cs.Value.SentAmount);
			// The limit counts as reached at equality: with SendLimit 5, Coin sent 3 and Chest
			// sent 2 sum to 5, so the group blocks further sends of either type.
			IsSendingLimitReached = AlreadySendAmount >= SendLimit;
		}

		private void RecalculateCollectLimitReach()
		{
			IsCollectingLimitReached = CouponStats.Sum(cs => cs.Value.CollectedAmount) >= CollectLimit;
		}
	}
}
