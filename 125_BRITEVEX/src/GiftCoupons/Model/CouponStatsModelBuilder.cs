/*
 * Turns the server's daily coupon stats response into the model tree, with one group per daily
 * status and one stats entry per coupon kind.
 */
using System;
using System.Linq;
using Linq.Extras;
using BRITEVEX.GiftCoupons.API.Dto;

namespace BRITEVEX.GiftCoupons.Model
{
	public class CouponStatsModelBuilder : ICouponStatsModelBuilder
	{
		public AllCouponsStatsModel Build(CouponUserStatsResponse dto)
		{
			// A missing response or missing dailyStats yields the shared Empty model, which reads
			// as expired.
			if (dto?.dailyStats == null)
				return AllCouponsStatsModel.Empty;

			return new AllCouponsStatsModel(
				DateTime.UtcNow + TimeSpan.FromMilliseconds(dto.millisToReset),
				dto.dailyStats.Select(BuildGroup).ToArray());
		}

		private CouponGroupStatsModel BuildGroup(CouponGroupDailyStatus groupDto)
		{
			return new CouponGroupStatsModel(
				groupDto.groupId,
				groupDto.sendLimit,
				groupDto.collectLimit,
				groupDto.types.Select(BuildCoupon).ToArray());
		}

		private CouponStatsModel BuildCoupon(CouponKindDailyStatusDto couponDto)
		{
			return new CouponStatsModel(
				couponDto.typeId,
				couponDto.sent,
				couponDto.collected,
				couponDto.receivers.ToHashSet());
		}
	}
}
