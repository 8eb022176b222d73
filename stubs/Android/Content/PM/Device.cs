// Stand-in for the device's package database and content providers, behind PackageManager and ContentResolver:
// what is installed on the phone the app runs on. Each launch of the Android host is a fresh device, with a stock
// home launcher (com.android.launcher3) and the system settings provider; a test installs other apps' components
// (a launcher, its badge receiver or provider) through PackageManager's Install* calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Android.Content.PM
{
    internal sealed class Device
    {
        public const string StockLauncherPackage = "com.android.launcher3";

        private static readonly ConditionalWeakTable<object, Device> PerHost = new ConditionalWeakTable<object, Device>();
        private static readonly object NoHost = new object();

        public readonly object Lock = new object();
        public readonly List<Component> Activities = new List<Component>();
        public readonly List<Component> Receivers = new List<Component>();
        public readonly Dictionary<string, Tuple<ProviderInfo, ContentProvider>> Providers = new Dictionary<string, Tuple<ProviderInfo, ContentProvider>>();
        public readonly Dictionary<string, PackageInfo> Packages = new Dictionary<string, PackageInfo>();
        public readonly Dictionary<string, string> Installers = new Dictionary<string, string>();
        public ComponentName PreferredHome;

        private Device()
        {
            Install(StockLauncherPackage);
            Activities.Add(new Component(new ComponentName(StockLauncherPackage, "com.android.launcher3.Launcher"),
                Intent.ActionMain, Intent.CategoryHome, "android.intent.category.DEFAULT"));
            AddProvider("settings", new ComponentName("com.android.providers.settings", "com.android.providers.settings.SettingsProvider"),
                new SettingsProvider());
        }

        public static Device Current
        {
            get
            {
                var host = (object)Android.App.AndroidHost.Current ?? NoHost;
                lock (PerHost)
                    return PerHost.GetValue(host, _ => new Device());
            }
        }

        public void Install(string packageName)
        {
            if (!Packages.ContainsKey(packageName))
                Packages[packageName] = new PackageInfo { PackageName = packageName, VersionName = "1.0", VersionCode = 1 };
        }

        public void AddProvider(string authority, ComponentName component, ContentProvider provider)
        {
            Install(component.PackageName);
            var info = new ProviderInfo { Authority = authority, Name = component.ClassName, PackageName = component.PackageName };
            provider.Attach(info);
            Providers[authority] = Tuple.Create(info, provider);
        }

        /// <summary>
        /// Matching ignores data and type, and an intent without an action matches no filter that
        /// has one, whereas Android lets an action-less intent pass any filter that lists an
        /// action.
        /// </summary>
        internal sealed class Component
        {
            public Component(ComponentName name, string action, params string[] categories)
            {
                Name = name;
                Action = action;
                Categories = categories;
            }

            public ComponentName Name { get; }
            public string Action { get; }
            public string[] Categories { get; }

            /// <summary>An intent matches when its action is the filter's and each of its categories is in the filter.</summary>
            public bool Matches(Intent intent) =>
                intent.Action == Action && (intent.Categories ?? new string[0]).All(Categories.Contains) &&
                (intent.Package == null || intent.Package == Name.PackageName) &&
                (intent.Component == null || intent.Component.FlattenToString() == Name.FlattenToString());

            public ResolveInfo ToResolveInfo() =>
                new ResolveInfo { ActivityInfo = new ActivityInfo { Name = Name.ClassName, PackageName = Name.PackageName } };
        }

        /// <summary>The system settings provider: Settings.Secure values, with the device's own Android id.</summary>
        private sealed class SettingsProvider : ContentProvider
        {
            private readonly Dictionary<string, string> _secure = new Dictionary<string, string>();

            public SettingsProvider()
            {
                var bytes = new byte[8];
                new Random().NextBytes(bytes);
                // One id for the whole device here; on Android 8 and later
                // Settings.Secure.ANDROID_ID differs per app signing key and user, though it is
                // also 16 hex digits.
                _secure[Android.Provider.Settings.Secure.AndroidId] = string.Concat(bytes.Select(b => b.ToString("x2")));
            }

            public override Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
            {
                lock (_secure)
                    _secure[values.GetAsString("name")] = values.GetAsString("value");
                return Android.Net.Uri.Parse(uri + "/" + values.GetAsString("name"));
            }

            public override Android.OS.Bundle Call(string method, string arg, Android.OS.Bundle extras)
            {
                lock (_secure)
                {
                    switch (method)
                    {
                        case "GET_secure":
                            var result = new Android.OS.Bundle();
                            result.PutString("value", _secure.TryGetValue(arg, out var value) ? value : null);
                            return result;
                        case "PUT_secure":
                            _secure[arg] = extras?.GetString("value");
                            return null;
                        default:
                            return null;
                    }
                }
            }
        }
    }
}
