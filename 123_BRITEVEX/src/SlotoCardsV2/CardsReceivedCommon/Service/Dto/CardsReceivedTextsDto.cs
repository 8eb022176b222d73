/*
 * Data shapes for the triggers asset. Ace texts hold one text per trigger, while regular texts
 * hold a singular and a plural form per trigger so they can follow the card count.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service.Dto
{
    public class CardsReceivedTextsDto
    {
        public CardsReceivedSimpleTextDto[] aceTriggerTexts;
        public CardsReceivedPluralTextDto[] regularTriggerTexts;
    }

    public class CardsReceivedSimpleTextDto
    {
        public string trigger;
        public string text;
    }

    public class CardsReceivedPluralTextDto
    {
        public string trigger;
        public string singularText;
        public string pluralText;
    }
}
