/*
 * Turns the server's rewards reply into a PaymentExtraPickModel that maps each payment page option
 * id to its pick amount. When the reply or its rewards list is null, it returns
 * PaymentExtraPickModel.Empty instead.
 */
using System.Collections.Generic;
using BRITEVEX.Shared.ExtraPicksIndication.Model;
using BRITEVEX.ExtraPicksIndication.Model.Dto;

namespace BRITEVEX.ExtraPicksIndication.Model
{
    public class PaymentExtraPickModelBuilder
    {
        
        public PaymentExtraPickModel BuildExtraPickModel(ExtraPicksRewardsDto dto)
        {
            if (IsDtoIncorrect(dto))
            {
                return PaymentExtraPickModel.Empty;
            }

            var paymentPageOptionsToPickAmount = new Dictionary<int, int>();
            foreach (var reward in dto.rewards)
            {
                // Option ids must be unique, because Dictionary.Add throws on a repeated
                // paymentPageOptionId.
                paymentPageOptionsToPickAmount.Add(reward.paymentPageOptionId, reward.pickAmount);
            }


            return new PaymentExtraPickModel(paymentPageOptionsToPickAmount, true);
        }

        private bool IsDtoIncorrect(ExtraPicksRewardsDto dto)
        {
            return dto == null || dto.rewards == null;
        }
        
    }
}
