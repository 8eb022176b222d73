/*
 * Pairs one ribbon text kind with the string to show for it.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model
{
    public class CardsReceivedTextsModel
    {
        public RibbonDefaultTexts TextType;
        public string TextValue;
    }
}
