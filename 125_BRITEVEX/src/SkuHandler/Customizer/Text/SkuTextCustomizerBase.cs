/*
 * Common text logic. Customize returns a caller-supplied text that is neither null nor empty, and
 * only otherwise calls Translate, which by default maps the SKU id through Descriptions to a
 * translation key. Subclasses use the result as a format string and override Translate when the
 * translation needs arguments or another key. They declare the SKU ids they handle in
 * SupportedSkus.
 */
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public abstract class SkuTextCustomizerBase : ISkuTextCustomizer
    {
        protected readonly SkuTranslator Translator;

        protected SkuTextCustomizerBase(SkuTranslator skuTranslator)
        {
            Translator = skuTranslator;
        }

        public abstract string[] SupportedSkus { get; }

        /// <summary>
        /// Maps a SKU id to its translation key, and each instance builds its own copy; SKUs
        /// without an entry get an empty string from the default Translate.
        /// </summary>
        protected readonly Dictionary<string, string> Descriptions = new Dictionary<string, string>
        {
            {"0",      "NumCoins"}, 
            {"37",     "NumGems"}, 
            {"157",    "NumFunPoints"},
            {"60",     "NumClubPoints"},
            {"67",     "NumDiceRolls"},
            {"76",     "NumExtraPicks"},
            {"101",    "NumClanPoints"},
            {"91",     "NumHints"},
            {"200013", "NumSpins"},
            {"200001", "NumTimeToppers"},
            {"79",     "NumDashPoints"},
            {"200030", "NumSeasonSafeCoins"},
            {"195",    "NumDoorsTickets"},
            {"200057", "NumShinyWands"},
            {"200110", "NumShinyCards"},
            {"26",     "BonanzaFullName"},
            {"27",     "LevelBoomFullName"},
            {"35",     "StarDiceFullName"},
            {"200041", "WhammyMinigame"},
            {"219",    "StarWildBag"},
        };

        public virtual string Customize(SkuModel skuModel, string text)
        {
            if (!text.IsNullOrEmpty())
                return text;

            return Translate(skuModel);
        }

        protected virtual string Translate(SkuModel skuModel)
        {
            return Descriptions.ContainsKey(skuModel.SkuId) ?
                Translator.Translate(Descriptions[skuModel.SkuId])
                : string.Empty;
        }
    }
}
