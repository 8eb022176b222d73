/*
 * Sloto card SKU "43", where both the icon and the text depend on the card types in the model's
 * additional card info. For the icon state, an ACE card outranks a GOLD card, which outranks
 * regular cards. The same order picks whose Rareness sets the number of star glyphs shown as text.
 * Without additional info the icon stays regular and the text is cleared.
 */
using System.Linq;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Customizer;
using BRITEVEX.SkuHandler.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class SlotoCardsSkuCustomizer : SimpleSkuCustomizer
    {
        private const string RegularCardsState = "SlotoCards";
        private const string GoldCardsState = "SlotoCardsGold";
        private const string AceCardsState = "SlotoCardsAce";
        private const string AceCard = "ACE";
        private const string GoldCard = "GOLD";
        private const char StarGlyphSubstitute = '#';

        public override string SupportedSku => "43";
        protected override string SkuStateName => RegularCardsState;
      
        public override void CustomizeIcon(SkuModel skuModel, ISkuIconView skuIconView)
        {
            // Set first so that a model without card info still shows the regular icon when the
            // early return is taken.
            skuIconView.SetSkuIcon(RegularCardsState);
            var sloto = skuModel.GetAdditionalData<SkuDataSlotoCardsInfoModel>();
            if(sloto == null)
                return;
            var cardTypes = sloto.CardTypes;
            // Example: card types [GOLD, ACE] give the ace state, because ACE is checked first.
            if (cardTypes.Any(c => c.Type == AceCard))
                skuIconView.SetSkuIcon(AceCardsState);
            else if(cardTypes.Any(c => c.Type == GoldCard))
                skuIconView.SetSkuIcon(GoldCardsState);
            else
                skuIconView.SetSkuIcon(RegularCardsState);
        }

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            var sloto = skuModel.GetAdditionalData<SkuDataSlotoCardsInfoModel>();
            if (sloto != null)
            {
                var rareness = sloto.Rareness;
                var cardTypes = sloto.CardTypes;
                var aceCard = cardTypes.FirstOrDefault(card => card.Type == AceCard);
                var goldCard = cardTypes.FirstOrDefault(card => card.Type == GoldCard);
                if (aceCard != null)
                    rareness = aceCard.Rareness;
                else if (goldCard != null)
                    rareness = goldCard.Rareness;
                // Example: a Rareness of 3 gives "###", and 0 gives an empty string; a negative
                // value makes the string constructor throw.
                var stars = new string(StarGlyphSubstitute, rareness);
                rewardView.SetText(stars);
                return;
            }
               
                
            base.CustomizeText(skuModel, rewardView);
        }
    }
}
