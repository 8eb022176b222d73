/*
 * A customizer bound to one SkuId. It fills a customizable reward view from a user bonus SKU DTO.
 */
using SF.Common.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer
{
	public interface IMyDailyTreatCollectCustomizer
	{
		SkuId SkuId { get; }

		void Customize(Contract.IMyDailyTreatCollectRewardCustomizable view, UserBonusSkuDataDto model);
	}
}
