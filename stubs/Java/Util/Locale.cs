// Stand-in for Java.Util.Locale: the device's locale, which is this host's current culture; a host with no culture
// set (the invariant culture) counts as en-US, Android's default locale.
using System.Globalization;

namespace Java.Util
{
    public partial class Locale : Java.Lang.Object
    {
        private readonly CultureInfo _culture;

        private Locale(CultureInfo culture)
        {
            _culture = culture;
        }

        public static Locale Default =>
            new Locale(CultureInfo.CurrentCulture.Name.Length == 0 ? CultureInfo.GetCultureInfo("en-US") : CultureInfo.CurrentCulture);

        /// <summary>The ISO 639 language code, e.g. "en".</summary>
        public virtual string Language => _culture.TwoLetterISOLanguageName;

        /// <summary>The locales the device has: this host's cultures with a country.</summary>
        public static Locale[] GetAvailableLocales() =>
            System.Array.ConvertAll(CultureInfo.GetCultures(CultureTypes.SpecificCultures), c => new Locale(c));

        internal CultureInfo Culture => _culture;
    }
}
