/*
 * Holds the fixed table from each PlatformsClientType to the client type name string that
 * PlatformsClientTypeNameProvider returns. The resolvers pick the enum value for a build and
 * social platform, and this table turns that value into text, so the two halves meet only through
 * the enum. The table is built once, when the class is first used, and is read through Map
 * afterwards. Lookups use the dictionary indexer, so a client type with no entry makes the name
 * provider throw KeyNotFoundException instead of returning a fallback name.
 */
namespace BRITEVEX.Migration.Config
{
    using System.Collections.Generic;

    /// <summary>
    /// Static, so the whole program shares one table and reaches it without an instance. This class
    /// offers no way to add entries at run time, so a new PlatformsClientType value needs a new
    /// pair in the initializer before the name provider can return a name for it. The order of
    /// entries has no effect on lookups, since the dictionary is keyed by enum value.
    /// </summary>
    public static class PlatformsClientTypeToNameMapping
    {
        /// <summary>
        /// Exposes the same dictionary instance as IReadOnlyDictionary and reads the field on every
        /// access. Code using Map can index, call ContainsKey or TryGetValue and enumerate the
        /// pairs, but that interface has no Add and no indexer setter.
        /// </summary>
        public static IReadOnlyDictionary<PlatformsClientType, string> Map => _map;

        /// <summary>
        /// Filled by a collection initializer, which calls Add for each pair. A repeated key throws
        /// ArgumentException inside the static initializer, and the first use of the class then
        /// fails with TypeInitializationException, so each client type may appear only once. It
        /// holds 36 pairs, and each value starts with "PLTF ". Suffixes mirror the key's last part:
        /// One and Oc keys end in OC, Standalone and Sa keys in SA. For example, the Russian iOS
        /// resolver maps StandaloneRuWebFb to RussianAppleStandalone, whose name here is "PLTF RU
        /// Apple SA".
        /// </summary>
        private static Dictionary<PlatformsClientType, string> _map = new Dictionary<PlatformsClientType, string>
                                                                          {
                                                                              {  PlatformsClientType.JapaneseAndroidGoogleFb, "PLTF Sunrise Android-Google" },

                                                                              {
                                                                                  PlatformsClientType.JapaneseAndroidGoogleOne, "PLTF Sunrise Android-Google OC"
                                                                              },

                                                                              {
                                                                                  PlatformsClientType.JapaneseAndroidGoogleStandalone,
                                                                                  "PLTF Sunrise Android-Google SA"
                                                                              },

                                                                              { PlatformsClientType.JapaneseIphoneFb, "PLTF Sunrise Apple-Iphone5" },

                                                                              {
                                                                                  PlatformsClientType.JapaneseIphoneOne, "PLTF Sunrise Apple-Iphone5 OC"
                                                                              },

                                                                              {
                                                                                  PlatformsClientType.JapaneseIphoneStandalone, "PLTF Sunrise Apple-Iphone5 SA"
                                                                              },

                                                                              { PlatformsClientType.JapaneseYjWeb, "PLTF Yahoo Japan Web" },

                                                                              {
                                                                                  PlatformsClientType.RussianAndroidGoogleMm, "PLTF MailRu Android"
                                                                              },

                                                                              {
                                                                                  PlatformsClientType.RussianAndroidGoogleOd, "PLTF Odnoklassniki Android"
                                                                              },

                                                                              {
                                                                                  PlatformsClientType.RussianAndroidGoogleOne, "PLTF RU Android OC"
                                                                              },

                                                                              {
                                                                                  PlatformsClientType.RussianAndroidGoogleStandalone, "PLTF RU Android SA"
                                                                              },

                                                                              {
                                                                                  PlatformsClientType.RussianAndroidGoogleVk, "PLTF Vkontakte Android"
                                                                              },

                                                                              { PlatformsClientType.RussianAppleMm, "PLTF MailRu Apple" },

                                                                              { PlatformsClientType.RussianAppleOd, "PLTF Odnoklassniki Apple" },

                                                                              { PlatformsClientType.RussianAppleOne, "PLTF RU Apple OC" },

                                                                              { PlatformsClientType.RussianAppleStandalone, "PLTF RU Apple SA" },

                                                                              {  PlatformsClientType.RussianAppleVk, "PLTF Vkontakte Apple" },

                                                                              { PlatformsClientType.RussianWebMm, "PLTF MailRu Web" },

                                                                              { PlatformsClientType.RussianWebOd, "PLTF Odnoklassniki Web" },

                                                                              { PlatformsClientType.RussianWebVk, "PLTF Vkontakte Web" },

                                                                              { PlatformsClientType.RussianAppleSignIn, "PLTF RU Apple Sign in" },

                                                                              { PlatformsClientType.TaiwanAppleSignIn, "PLTF TW Apple Sign in"},

                                                                              { PlatformsClientType.JapaneseAppleSignIn, "PLTF Sunrise Apple Sign in"},

                                                                              { PlatformsClientType.StandaloneWebVk, "PLTF RU Web Vkontakte"},
                                                                              
                                                                              { PlatformsClientType.SpilWeb, "PLTF Spil Web"},

                                                                              { PlatformsClientType.TaiwanAppleOc, "PLTF TW Apple OC"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAppleFb, "PLTF TW Apple FB"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAppleSa, "PLTF TW Apple SA"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAndroidGoogleOc, "PLTF TW Android Google OC"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAndroidGoogleFb, "PLTF TW Android Google FB"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAndroidGoogleSa, "PLTF TW Android Google SA"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAndroidPrasOc, "PLTF TW Android PRAS OC"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAndroidPrasFb, "PLTF TW Android PRAS FB"},
                                                                              
                                                                              { PlatformsClientType.TaiwanAndroidPrasSa, "PLTF TW Android PRAS SA"},
                                                                              
                                                                              { PlatformsClientType.TaiwanWebOc, "PLTF TW Web OC"},

                                                                              { PlatformsClientType.TaiwanWebFb, "PLTF TW Web FB"},
                                                                          };
    }
}
