/*
 * Builds the calendar and claim models from their DTOs. The calendar build also takes the user
 * bonus array as gift data.
 */
using BRITEVEX.MyDailyTreat.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.MyDailyTreat.Model.Builder
{
	public interface IMyDailyTreatModelsBuilder
	{
		MyDailyTreatCalendarModel BuildMyDailyTreatCalendarModel(MyDailyTreatCalendarDto calendarDto, UserBonus[] giftsData);
		MyDailyTreatClaimModel BuildMyDailyTreatClaimModel(MyDailyTreatClaimDto claimDto);
	}
}
