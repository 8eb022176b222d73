/*
 * Counters of sends and collections for one coupon type, plus the set of friends who received it.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.GiftCoupons.API.Model;

namespace BRITEVEX.GiftCoupons.Model
{
	public class CouponStatsModel
	{
		public CouponType Type;
		public int SentAmount;
		public int CollectedAmount;

		public HashSet<string> Receivers;

		public CouponStatsModel(CouponType type, int sentAmount, int collectedAmount, HashSet<string> receivers)
		{
			Type = type;
			SentAmount = sentAmount;
			CollectedAmount = collectedAmount;

			Receivers = receivers;
		}

		public bool HasBeenSendToThisFriend(string friendId)
		{
			return Receivers.Contains(friendId);
		}

		public void AddReceivers(string[] friendIds)
		{
			foreach (var friendId in friendIds)
			{
				Receivers.Add(friendId);
			}

			// The count grows by the array length even when a friend is already in Receivers, so
			// sending to one friend twice adds 2 while the set holds one id.
			SentAmount += friendIds.Length;
		}

		public void AddCollected(int collectedAmount)
		{
			// Negative amounts count as zero, so -3 leaves CollectedAmount unchanged.
			collectedAmount = Math.Max(0, collectedAmount);
			CollectedAmount += collectedAmount;
		}
	}
}
