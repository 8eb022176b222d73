/*
 * Plain data shapes for one payment option and for the pick amount the server grants it.
 */
namespace BRITEVEX.ExtraPicksIndication.Model.Dto
{
    public class ExtraPicksPaymentOptionData
    {
        public int optionId;
        public int paymentPageType;
    }

    public class ExtraPicksRewardDto
    {
        public int paymentPageOptionId;
        public int pickAmount;
    }
}
