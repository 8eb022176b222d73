// Stand-in for Android.OS.Build and BuildVersionCodes: the phone the app runs on, a stock Android 13 (API 33)
// device. The values are settable so a test can model another phone (a maker's launcher, an older Android).
using System.Collections.Generic;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1,
        Base11 = 2,
        Cupcake = 3,
        Donut = 4,
        Eclair = 5,
        Eclair01 = 6,
        EclairMr1 = 7,
        Froyo = 8,
        Gingerbread = 9,
        GingerbreadMr1 = 10,
        Honeycomb = 11,
        HoneycombMr1 = 12,
        HoneycombMr2 = 13,
        IceCreamSandwich = 14,
        IceCreamSandwichMr1 = 15,
        JellyBean = 16,
        JellyBeanMr1 = 17,
        JellyBeanMr2 = 18,
        Kitkat = 19,
        KitkatWatch = 20,
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33,
        UpsideDownCake = 34
    }

    public partial class Build
    {
        public static string Brand { get; set; } = "google";
        public static string Manufacturer { get; set; } = "Google";
        public static string Model { get; set; } = "Pixel 7";
        /// <summary>Android 8 and later give apps "unknown" here.</summary>
        public static string Serial { get; set; } = "unknown";
        public static string CpuAbi { get; set; } = "arm64-v8a";
        public static string CpuAbi2 { get; set; } = "";
        public static IList<string> SupportedAbis { get; set; } = new List<string> { "arm64-v8a", "armeabi-v7a", "armeabi" };

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
            public static string Release { get; set; } = "13";
        }
    }
}
