/*
 * Reports device, OS, app-package and runtime facts for Android from one Activity, for code that
 * consumes IDeviceInfo and IDeviceRawInfo. The constructor reads the package info, total RAM and
 * display metrics once, so those values stay fixed for the object's lifetime, while memory usage,
 * time-zone offset, phone type and ABIs are read fresh on each access. The carrier name is fetched
 * lazily on first use. Subclasses supply the store, vendor, payment and server-platform details
 * through the abstract members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Telephony;
using Android.Util;
using SF.Common;
using SF.Common.Env;
using SF.Common.Model;
using BRITEVEX.Shared.Common;
using Java.Util;

//noinspection BadPackageFileName
namespace BRITEVEX.XA.Common
{
    public abstract class AndroidDeviceInfo : IDeviceInfo, IDeviceRawInfo
    {
        public const string BuildNumber = "339";
        
        private const double MillisecondsInHour = 3600000.0;
        private readonly PackageInfo _packageInfo;
        private readonly long _totalMemory;
        private readonly Lazy<string> _carrier;
        private readonly Activity _activity;
        private readonly DisplayMetrics _metrics;

        public virtual string ApplicationVersion => _packageInfo.VersionName;
        public abstract string ApplicationFullVersion { get; }

        public string BundleId => _packageInfo.PackageName;
        public string VersionName => _packageInfo.VersionName;
        public int VersionCode => _packageInfo.VersionCode;
        /// <summary>
        /// DensityDpi is cast to int first, so the float always holds a whole dpi value such as
        /// 480.
        /// </summary>
        public float ScreenDensity => (int) _metrics.DensityDpi;

        public string DeviceUniqueIdentifier => Settings.Secure.GetString(_activity.ContentResolver, Settings.Secure.AndroidId);

        public string OsName => "Android";
        public string DeviceName => $"{Manufacturer} {Model}";
        public string Manufacturer => Build.Brand;
        public string Model => Build.Model;
        public string OsVersion => Build.VERSION.Release;

        public long TotalMemory => _totalMemory;

        public long MemoryUsage
        {
            get
            {
                var runtime = Java.Lang.Runtime.GetRuntime();

                // Java heap in use is the heap reserved by the runtime minus its free part; native
                // heap bytes are added so the total covers both allocators.
                var managedMemory = runtime.TotalMemory() - runtime.FreeMemory();
                var nativeMemory = Debug.NativeHeapAllocatedSize;

                return managedMemory + nativeMemory;
            }
        }

        /// <summary>
        /// GetOffset gives milliseconds from UTC at the current instant, including daylight saving,
        /// and dividing by 3600000 turns that into hours: 19800000 ms gives 5.5. A null default
        /// zone gives 0.
        /// </summary>
        public double TimeZoneOffset => Java.Util.TimeZone.Default?.GetOffset(new Date().Time) / MillisecondsInHour ?? 0;

        public long AvailableFreeSpace => int.MaxValue;

        public virtual bool IsLimitAdTrackingEnabled => false;

        public ResourceFormat ResourceFormat => ResourceFormat.Rgb;
        public PlatformType PlatformType => PlatformType.Android;
        public abstract ServerPlatformType ServerPlatformType { get; }
        public abstract string ServerPlatformName { get; }
        public virtual PoPlatformType PoPlatformType => PoPlatformType.Android;

        public DeviceType HardwareDeviceType
        {
            get
            {
                var manager = (TelephonyManager) _activity.GetSystemService(Context.TelephonyService);

                PhoneType phoneType;
                // Reading PhoneType can throw SecurityException without permission; that case is
                // treated as PhoneType.None, so the device is then reported as a tablet.
                try
                {
                    phoneType = manager.PhoneType;
                }
                catch (Java.Lang.SecurityException ex)
                {
                    Log.Warn("Could not get device id, access denied", ex);
                    phoneType = PhoneType.None;
                }

                // Any device without a phone radio type, including one whose type could not be
                // read, counts as a tablet.
                return phoneType == PhoneType.None ? DeviceType.Tablet : DeviceType.Phone;
            }
        }

        public DeviceType ResourcesDeviceType => DeviceType.Phone;

        public virtual string[] PlatformConfigPrefixes => new[] {"Android"}; 

        public string ClientLanguage => Locale.Default.Language;

        public string Carrier => _carrier.Value;

        public string ContainerType => "app";

        public abstract string VendorType { get; }
        public abstract PaymentMethods PaymentMethod { get; }
        public abstract string MarketType { get; }

        protected AndroidDeviceInfo(Activity activity)
        {
            // _activity must be assigned before GetTotalMemory runs, because that method reads it.
            _activity = activity;
            _packageInfo = _activity.PackageManager.GetPackageInfo(_activity.PackageName,
                PackageInfoFlags.MetaData);
            _totalMemory = GetTotalMemory();
            // Wrapping in Lazy defers the telephony query until Carrier is first read, and the
            // result is then reused.
            _carrier = new Lazy<string>(GetCarrier);
            _metrics = new DisplayMetrics();
            // Metrics are captured once here, so ScreenDensity does not follow later display
            // changes.
            _activity.WindowManager.DefaultDisplay.GetMetrics(_metrics);
        }

        private long GetTotalMemory()
        {
            var activityManager = (ActivityManager) _activity.GetSystemService(Context.ActivityService);
            var info = new ActivityManager.MemoryInfo();
            activityManager.GetMemoryInfo(info);
            return info.TotalMem;
        }

        private string GetCarrier()
        {
            // Returns null when the service is not a TelephonyManager or when reading the operator
            // name is denied.
            if (_activity.GetSystemService(Context.TelephonyService) is TelephonyManager manager)
                try
                {
                    return manager.NetworkOperatorName;
                }
                catch (Java.Lang.SecurityException ex)
                {
                    Log.Warn("Could not get network operator name, access denied", ex);
                }

            return null;
        }

        public string UserServicePlatformType => @"android";

        public IEnumerable<string> SupportedAbis
        {
            get
            {
                // Below API level 21 only the two legacy ABI fields exist; blank entries are
                // dropped, so a device with one ABI yields a single item.
                if ((int) Build.VERSION.SdkInt < 21)
                {
                    var abis = new List<string>(2) {Build.CpuAbi, Build.CpuAbi2};
                    return abis.Where(v => !string.IsNullOrWhiteSpace(v));
                }

                return Build.SupportedAbis;
            }
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("AndroidDeviceInfo");
    }
}
