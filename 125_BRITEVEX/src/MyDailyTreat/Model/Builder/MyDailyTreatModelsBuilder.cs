/*
 * Converts DTOs into models. A calendar DTO is validated first, and a failing one yields
 * MyDailyTreatCalendarModel.Empty. Otherwise the calendar fields are copied, expireTs is converted
 * to a local DateTime, and each bonus DTO becomes a bonus model. Each bonus model is paired with
 * the first UserBonus whose BonusId matches and built from its first reward. A null claim DTO
 * yields MyDailyTreatClaimModel.Empty.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.MyDailyTreat.Dto;
using BRITEVEX.MyDailyTreat.Dto.Validator;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;


namespace BRITEVEX.MyDailyTreat.Model.Builder
{
    public class MyDailyTreatModelsBuilder : IMyDailyTreatModelsBuilder
    {
        public MyDailyTreatCalendarModel BuildMyDailyTreatCalendarModel(MyDailyTreatCalendarDto calendarDto, UserBonus[] giftsData)
        {
            if (!MyDailyTreatCalendarDtoValidator.Validate(calendarDto))
            {
                return MyDailyTreatCalendarModel.Empty;
            }
            return new MyDailyTreatCalendarModel(calendarDto.currentPageIndex, calendarDto.totalPages, calendarDto.pageSize, calendarDto.nextBonusCreateTs, BuildExpirationDateTime(calendarDto.expireTs), calendarDto.prolonged, 
                BuildBonuses(calendarDto.bonuses, giftsData));
        }

        public MyDailyTreatClaimModel BuildMyDailyTreatClaimModel(MyDailyTreatClaimDto claimDto)
        {
            if (claimDto == null)
            {
                return MyDailyTreatClaimModel.Empty;
            }
            return new MyDailyTreatClaimModel(claimDto.active);
        }

        private static DateTime BuildExpirationDateTime(long expireTs)
        {
            // The timestamp goes through the ToDateTime extension and is then shifted to local
            // time for the model.
            return expireTs.ToDateTime().ToLocalTime();
        }

        private MyDailyTreatBonusModel[] BuildBonuses(MyDailyTreatBonusDto[] bonusDtos, UserBonus[] giftsData)
        {
            // Bonus order follows the DTO array. A bonus with no matching gift gets
            // FirstOrDefault's default value, and with duplicate BonusIds only the first gift is
            // used.
            return bonusDtos.Select(bonusDto => new MyDailyTreatBonusModel(bonusDto.bonusIndex, bonusDto.status, bonusDto.bonusId, BuildReward(bonusDto.rewards), 
                giftsData.FirstOrDefault(b => b.BonusId == bonusDto.bonusId))).ToArray();
        }

        private MyDailyTreatRewardModel BuildReward(MyDailyTreatRewardDto[] rewardDtos)
        {
            // After validation rewards has at least one entry, so the first one is taken and any
            // further rewards are dropped.
            MyDailyTreatRewardDto allDto = rewardDtos.FirstOrDefault();
            if (allDto != null)
            {
                return new MyDailyTreatRewardModel(allDto.skuId);
            }
            return MyDailyTreatRewardModel.Empty;
        }
    }
}
