/*
 * Wire pair of an id and an amount for choose-for-me entries.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class ChooseForMeDto
    {
        public int id;
        public int amount;
    }
}
