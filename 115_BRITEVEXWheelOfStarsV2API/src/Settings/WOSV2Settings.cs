/*
 * Holds a single static minimum collection value, which starts at 8 and can be changed at runtime.
 */
namespace BRITEVEX.WheelOfStarsV2.Api.Settings
{
    public static class WOSV2Settings
    {
        public static int MinimumSupportedCollection = 8;
    }

}
