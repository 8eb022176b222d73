// Stand-in for Android.Content.PM.PackageManager (declared in Context.cs): the device's package manager.
using System.Collections.Generic;
using System.Linq;

namespace Android.Content.PM
{
    /// <summary>
    /// The device's package manager: resolves intents and provider authorities against what is installed (see
    /// Device), and knows the app's own package and launcher activity (the [Activity(MainLauncher = true)] class).
    /// The Install* calls put another app's components on the device, as installing that app would.
    /// </summary>
    public partial class PackageManager : Java.Lang.Object
    {
        private const string ResolverActivity = "com.android.internal.app.ResolverActivity";

        public partial class NameNotFoundException
        {
            public NameNotFoundException() { }
            public NameNotFoundException(string name) : base(name) { }
        }

        public virtual Intent GetLaunchIntentForPackage(string packageName)
        {
            var launcher = FindActivities(new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetPackage(packageName))
                .FirstOrDefault();
            if (launcher == null)
                return null;
            var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            intent.Component = launcher.Name;
            return intent;
        }

        /// <summary>
        /// The one activity that handles the intent; when several do and the user has not chosen a default, the
        /// system's chooser (ResolverActivity), as on Android; null when none does.
        /// </summary>
        public virtual ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags)
        {
            var matches = FindActivities(intent);
            if (matches.Count == 0)
                return null;
            if (matches.Count == 1)
                return matches[0].ToResolveInfo();
            var device = Device.Current;
            lock (device.Lock)
            {
                var preferred = matches.FirstOrDefault(c => device.PreferredHome != null && intent.HasCategory(Intent.CategoryHome) &&
                                                            c.Name.FlattenToString() == device.PreferredHome.FlattenToString());
                if (preferred != null)
                    return preferred.ToResolveInfo();
            }
            return new ResolveInfo { ActivityInfo = new ActivityInfo { Name = ResolverActivity, PackageName = "android" } };
        }

        public virtual IList<ResolveInfo> QueryBroadcastReceivers(Intent intent, PackageInfoFlags flags)
        {
            var device = Device.Current;
            lock (device.Lock)
                return device.Receivers.Where(r => r.Matches(intent)).Select(r => r.ToResolveInfo()).ToList();
        }

        public virtual ProviderInfo ResolveContentProvider(string authority, PackageInfoFlags flags)
        {
            var device = Device.Current;
            lock (device.Lock)
                return device.Providers.TryGetValue(authority, out var provider) ? provider.Item1 : null;
        }

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName == AppPackageName)
                return AppPackageInfo();
            var device = Device.Current;
            lock (device.Lock)
            {
                if (device.Packages.TryGetValue(packageName, out var info))
                    return info;
            }
            throw new NameNotFoundException(packageName);
        }

        /// <summary>The store that installed the package; null when it was side-loaded, as the app is here.</summary>
        public virtual string GetInstallerPackageName(string packageName)
        {
            var device = Device.Current;
            lock (device.Lock)
            {
                if (packageName != AppPackageName && !device.Packages.ContainsKey(packageName))
                    throw new Java.Lang.IllegalArgumentException("Unknown package: " + packageName);
                return device.Installers.TryGetValue(packageName, out var installer) ? installer : null;
            }
        }

        /// <summary>Installs an app's activity with an intent filter (e.g. a launcher's HOME activity).</summary>
        public virtual void InstallActivity(ComponentName component, string action, params string[] categories) =>
            Install(d => d.Activities, component, action, categories);

        /// <summary>Installs an app's manifest broadcast receiver for an action (e.g. a launcher's badge receiver).</summary>
        public virtual void InstallReceiver(ComponentName component, string action) =>
            Install(d => d.Receivers, component, action);

        /// <summary>Installs an app's content provider under an authority.</summary>
        public virtual void InstallProvider(string authority, ComponentName component, ContentProvider provider)
        {
            var device = Device.Current;
            lock (device.Lock)
                device.AddProvider(authority, component, provider);
        }

        /// <summary>The player's choice of default home app (Settings, Home app).</summary>
        public virtual void SetDefaultHome(ComponentName component)
        {
            var device = Device.Current;
            lock (device.Lock)
                device.PreferredHome = component;
        }

        private static void Install(System.Func<Device, List<Device.Component>> table, ComponentName component, string action, params string[] categories)
        {
            var device = Device.Current;
            lock (device.Lock)
            {
                device.Install(component.PackageName);
                table(device).Add(new Device.Component(component, action, categories));
            }
        }

        private static string AppPackageName => Android.App.Application.Context?.PackageName ?? new Context().PackageName;

        // The app's manifest: its activities marked as the launcher, read once per app assembly.
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Reflection.Assembly, List<System.Type>> LauncherActivities =
            new System.Runtime.CompilerServices.ConditionalWeakTable<System.Reflection.Assembly, List<System.Type>>();

        private static System.Reflection.Assembly AppAssembly => Android.App.Application.Context?.GetType().Assembly;

        private static List<Device.Component> FindActivities(Intent intent)
        {
            var found = new List<Device.Component>();
            var assembly = AppAssembly;
            if (assembly != null)
            {
                var launchers = LauncherActivities.GetValue(assembly, a => a.GetTypes()
                    .Where(t => typeof(Android.App.Activity).IsAssignableFrom(t) && !t.IsAbstract &&
                                System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ActivityAttribute>(t)?.MainLauncher == true)
                    .ToList());
                found.AddRange(launchers
                    .Select(t => new Device.Component(new ComponentName(AppPackageName, t.FullName), Intent.ActionMain, Intent.CategoryLauncher))
                    .Where(c => c.Matches(intent)));
            }
            var device = Device.Current;
            lock (device.Lock)
                found.AddRange(device.Activities.Where(c => c.Matches(intent)));
            return found;
        }

        private static PackageInfo AppPackageInfo()
        {
            var version = AppAssembly?.GetName().Version ?? new System.Version(1, 0, 0);
            return new PackageInfo
            {
                PackageName = AppPackageName,
                VersionName = version.ToString(3),
                VersionCode = version.Major * 1000000 + version.Minor * 1000 + System.Math.Max(0, version.Build),
            };
        }
    }
}
