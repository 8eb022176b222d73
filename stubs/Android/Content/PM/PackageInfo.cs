// Stand-in for Android.Content.PM's package records: PackageInfoFlags, PackageInfo, ComponentInfo, ActivityInfo,
// ProviderInfo and ResolveInfo, as the package manager returns them.
using System;

namespace Android.Content.PM
{
    /// <summary>
    /// Holds fewer members than Android's PackageManager flags, which also include
    /// GET_INTENT_FILTERS (32) and others; the values present match Android's.
    /// </summary>
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        Receivers = 2,
        Services = 4,
        Providers = 8,
        Instrumentation = 16,
        Signatures = 64,
        MetaData = 128,
        MatchDefaultOnly = 65536
    }

    public partial class PackageInfo : Java.Lang.Object
    {
        public virtual string PackageName { get; set; }
        public virtual int VersionCode { get; set; }
        public virtual string VersionName { get; set; }
    }

    public partial class ComponentInfo : Java.Lang.Object
    {
        public virtual string Name { get; set; }
        public virtual string PackageName { get; set; }
    }

    public partial class ActivityInfo : ComponentInfo
    {
    }

    public partial class ProviderInfo : ComponentInfo
    {
        public virtual string Authority { get; set; }
    }

    public partial class ResolveInfo : Java.Lang.Object
    {
        public virtual ActivityInfo ActivityInfo { get; set; }
        public virtual ProviderInfo ProviderInfo { get; set; }

        public override string ToString() => $"ResolveInfo{{{ActivityInfo?.PackageName}/{ActivityInfo?.Name}}}";
    }
}
