// Stand-in for the bonuses framework's dynamic gift texts (BRITEVEX.Bonuses.API.Models.DynamicTextInGifts): a gift's
// own message template, picture and sender, which the Inbox shows instead of its regular texts.
namespace BRITEVEX.Bonuses.API.Models.DynamicTextInGifts
{
    public class DynamicTextInGiftsInfo : BonusInfoBase
    {
        public string messageTemplate;
        public string imageUrl;
        public string senderName;
    }
}
