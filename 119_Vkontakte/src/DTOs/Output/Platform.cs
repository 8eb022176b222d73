/*
 * Client platforms numbered 1 to 7; no member has the value 0, so a default value has no name.
 */
namespace Vkontakte.DTOs.Output
{
    public enum Platform
    {
        MobileWebVersion = 1,
        IPhoneApp = 2,
        IPadApp = 3,
        AndroidApp = 4,
        WindowsPhoneApp = 5,
        Windows10App = 6,
        FullWebVersion = 7
    }
}
