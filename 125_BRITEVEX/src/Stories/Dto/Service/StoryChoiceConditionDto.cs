/*
 * IDto for a choice condition: price, condition kind and payment page id.
 */
namespace BRITEVEX.Stories.Dto.Service
{
    public class StoryChoiceConditionDto : SF.Common.Dto.IDto
    {
        public int price;
        public StoryChoiceConditionType type;
        public int paymentPageId;
    }
}
