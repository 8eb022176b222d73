// Stand-in for Java.Util.Currency: the currency of a locale's country, read from this host's culture data.
using System.Globalization;

namespace Java.Util
{
    public class Currency : Java.Lang.Object
    {
        private Currency(string currencyCode)
        {
            CurrencyCode = currencyCode;
        }

        /// <summary>The ISO 4217 code, e.g. "USD".</summary>
        public virtual string CurrencyCode { get; }

        /// <summary>The currency of the locale's country; a locale without a country has none.</summary>
        public static Currency GetInstance(Locale locale)
        {
            var culture = locale.Culture;
            if (culture.IsNeutralCulture || culture.Name.Length == 0)
                throw new Java.Lang.IllegalArgumentException("Locale has no country: " + culture.Name);
            RegionInfo region;
            try
            {
                region = new RegionInfo(culture.Name);
            }
            catch (System.ArgumentException e)
            {
                throw new Java.Lang.IllegalArgumentException(e.Message);
            }
            return new Currency(region.ISOCurrencySymbol);
        }

        /// <summary>The symbol as the locale writes this currency; another locale's currency shows as its code.</summary>
        public virtual string GetSymbol(Locale locale)
        {
            var culture = locale.Culture;
            if (culture.IsNeutralCulture || culture.Name.Length == 0)
                return CurrencyCode;
            try
            {
                return new RegionInfo(culture.Name).ISOCurrencySymbol == CurrencyCode ? culture.NumberFormat.CurrencySymbol : CurrencyCode;
            }
            catch (System.ArgumentException)
            {
                return CurrencyCode;
            }
        }
    }
}
