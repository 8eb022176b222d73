/*
 * Named integer codes for platform client types, each value set explicitly.
 */
namespace BRITEVEX.Migration.Config
{
    public enum PlatformsClientType
    {
        JapaneseIphoneFb = 240,
        JapaneseIphoneStandalone = 241,
        JapaneseIphoneOne = 242,
        JapaneseAndroidGoogleFb = 246,
        JapaneseAndroidGoogleStandalone = 247,
        JapaneseAndroidGoogleOne = 248,
        /// <summary>
        /// Values are out of declaration order, so a member's number, not its position, is what
        /// casts and stored integers map to.
        /// </summary>
        RussianAndroidGoogleMm = 255,
        RussianAndroidGoogleOd = 258,
        RussianAndroidGoogleOne = 266,
        RussianAndroidGoogleStandalone = 265,
        RussianAndroidGoogleVk = 261,
        RussianAppleMm = 254,
        RussianAppleOd = 257,
        RussianAppleOne = 264,
        RussianAppleStandalone = 263,
        RussianAppleVk = 260,
        RussianWebMm = 256,
        RussianWebOd = 259,
        RussianWebVk = 262,
        SpilWeb = 267,
        JapaneseYjWeb = 268,
        TaiwanAppleOc = 297,
        TaiwanAppleFb = 301,
        TaiwanAppleSa = 305,
        TaiwanAndroidGoogleOc = 299,
        TaiwanAndroidGoogleFb = 303,
        TaiwanAndroidGoogleSa = 307,
        TaiwanAndroidPrasOc = 298,
        TaiwanAndroidPrasFb = 302,
        TaiwanAndroidPrasSa = 306,
        TaiwanWebOc = 300,
        TaiwanWebFb = 304,
        /// <summary>
        /// Codes jump from 307 to 312 here, and casting an unlisted integer still yields an enum
        /// value that matches no member.
        /// </summary>
        StandaloneRuWebOneConnect = 312,
        StandaloneWebVk = 313,
        RussianAppleSignIn = 320,
        TaiwanAppleSignIn = 321,
        JapaneseAppleSignIn = 322
    }
}
