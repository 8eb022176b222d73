/*
 * JSON body of a spin request; WosService leaves cards null when no cards were selected.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Request
{
    public class SpinRequestDto
    {
        public int[] selectedWheelIds;
        public SpinRequestCardsDto[] cards;
        public int spinWheelId;
        public bool chosenForMe;
        public int chooseForMeOption;
    }
}
