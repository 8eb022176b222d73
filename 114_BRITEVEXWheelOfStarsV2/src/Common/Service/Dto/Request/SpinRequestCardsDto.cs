/*
 * One selected card in a spin request, given by card id and amount.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Request
{
    public class SpinRequestCardsDto
    {
        public int id;
        public int amount;
    }
}
