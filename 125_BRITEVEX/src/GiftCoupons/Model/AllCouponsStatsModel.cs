/*
 * Holds the player's daily gift-coupon limits, split into groups, and answers send and collect
 * questions for each coupon type. A fixed table maps each coupon type to its group, and the group
 * is then looked up among the groups built from server stats. A type with no group resolves to the
 * shared empty group, whose zero limits make it read as limit reached. Sends and collections are
 * recorded into the resolved group, which recomputes its own flags. Callers use ExpirationTs and
 * IsExpired to tell when the stats are out of date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GiftCoupons.API.Model;
using XLog;

namespace BRITEVEX.GiftCoupons.Model
{
	public class AllCouponsStatsModel
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("AllCouponsStatsModel");

		/// <summary>
		/// Placeholder with no groups and an expiration of DateTime.MinValue, so IsExpired is true
		/// on it and every coupon-type query falls back to the empty group.
		/// </summary>
		public static AllCouponsStatsModel Empty = new AllCouponsStatsModel(DateTime.MinValue, new CouponGroupStatsModel[0]);

		/// <summary>
		/// Several coupon types can share one group, as every SocialTournament type shares Olympia;
		/// a shared group applies one send limit and one collect limit across all its types.
		/// </summary>
		private static Dictionary<CouponType, CouponGroupType> GroupOwnerByCouponType =
			new Dictionary<CouponType, CouponGroupType>
			{
				{ CouponType.Money, CouponGroupType.Money },
				{ CouponType.Mystery, CouponGroupType.Mystery },
				{ CouponType.CardsTradable, CouponGroupType.CardsTradable },
				//olympia
				{ CouponType.SocialTournamentCoin, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentChest, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentCrown, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentGold, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentDustbowlKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentFogKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentGoblinKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentHalloweenKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentJungleKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentLandKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentLavaKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentNewYearKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentRocketKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentSpaceKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentSpringKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentVillageKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentZombieKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentChristmasKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentCapsuleKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentOrigamiKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaDarkKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaGamesKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaHalloweenKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaMadnessKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaXmasKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaNightKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaNewYearKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaRetroKey, CouponGroupType.Olympia },
				{ CouponType.SocialTournamentMapiaVintageKey, CouponGroupType.Olympia },
			};

		public readonly DateTime ExpirationTs;
		private readonly Dictionary<CouponGroupType, CouponGroupStatsModel> AllGroups;

		public AllCouponsStatsModel(DateTime expirationTs, CouponGroupStatsModel[] allGroups)
		{
			ExpirationTs = expirationTs;
			// Group types must be unique in allGroups; ToDictionary throws on a repeated
			// GroupType.
			AllGroups = allGroups.ToDictionary(g => g.GroupType, g => g);
		}

		public bool IsExpired => DateTime.UtcNow > ExpirationTs;

		/// <summary>
		/// For a type that resolves to the empty group, SendLimit 0 and AlreadySendAmount 0 count
		/// as limit reached, so this returns false.
		/// </summary>
		public bool IsAllowedToSend(CouponType type, string friendId)
		{
			return GetGroupByCouponType(type).IsAllowedToSend(type, friendId);
		}

		public bool IsSentToUser(CouponType type, string friendId)
		{
			return GetGroupByCouponType(type).IsUserInReceivers(type, friendId);
		}

		public int GetSendLimit(CouponType type)
		{
			return GetGroupByCouponType(type).SendLimit;
		}

		public int GetAlreadySend(CouponType type)
		{
			return GetGroupByCouponType(type).AlreadySendAmount;
		}

		public bool IsSendLimitReached(CouponType type)
		{
			return GetGroupByCouponType(type).IsSendingLimitReached;
		}

		public void TrackCouponsSent(CouponType type, string[] friendsList)
		{
			var group = GetGroupByCouponType(type);
			// Writing to the shared Empty instance would add receivers that every later fallback
			// lookup would see, so unresolved types are dropped here.
			if (ReferenceEquals(group, CouponGroupStatsModel.Empty))
			{
				return;
			}
			group.AddReceivers(type, friendsList);
		}

		public void TrackCouponCollected(CouponType type, int collectedAmount = 1)
		{
			var group = GetGroupByCouponType(type);
			if (ReferenceEquals(group, CouponGroupStatsModel.Empty))
			{
				return;
			}
			group.AddCollected(type, collectedAmount);
		}

		public int GetGroupCollectingAllowance(CouponGroupType groupType)
		{
			if (AllGroups.TryGetValue(groupType, out var groupStats))
			{
				// Group limit minus the amounts collected across all types in the group: limit 10
				// with Coin 3 and Chest 4 collected gives 3. The result is not clamped, so it goes
				// negative once collections exceed the limit.
				return groupStats.CollectLimit - groupStats.CouponStats.Sum(cs => cs.Value.CollectedAmount);
			}

			// A group absent from the server stats has no allowance.
			return 0;
		}

		/// <summary>
		/// Types without a mapping or without server stats fall back to the shared Empty group; the
		/// tracking methods do not write to that one static instance.
		/// </summary>
		private CouponGroupStatsModel GetGroupByCouponType(CouponType couponType)
		{
			if (GroupOwnerByCouponType.TryGetValue(couponType, out var groupType))
			{
				if (AllGroups.TryGetValue(groupType, out var group))
				{
					return group;
				}
			}
			else
			{
				// Only an unmapped type is logged; a mapped type whose group is absent from the
				// stats falls through to Empty without a warning.
				Log.Warn("CouponType is not mapped to GroupType in GroupOwnerByCouponType");
			}

			return CouponGroupStatsModel.Empty;
		}
	}
}
