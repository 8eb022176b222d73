/*
 * Chooses the IBadgeProvider that sets app icon badge counts on the current device. GetProvider
 * finds the app's own launch component and asks the package manager which activity handles the
 * home intent. The home app's package name is checked against a fixed list of provider types, and
 * the first one that accepts it is used. If none accepts it, the device manufacturer decides, with
 * DefaultBadgeProvider as the last fallback. A BadgeProviderStub is returned only when the launch
 * intent or the home app cannot be found.
 */
using System.Collections.Generic;
using Android.Content.PM;
using BRITEVEX.XA.Common.Badges.Providers;
using BRITEVEX.XA.Common.Badges.Util;
using XLog;
using Context = Android.Content.Context;

namespace BRITEVEX.XA.Common.Badges
{
	/// <summary>
	/// Factory method for BadgeProvider. This can be used to access platform specific
	/// <c>setBadgeCount(int badgeCount)</c>
	/// </summary>
	public class BadgeProvidersFactory
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("BadgeProvidersFactory");

		/// <summary>
		/// Probe order matters: the first type whose CheckIfSupported accepts the home package
		/// wins, so a launcher matched by two providers gets the earlier one.
		/// </summary>
		private static readonly List<System.Type> BadgeProvidersList;

		static BadgeProvidersFactory()
		{
			// Every listed type needs a public constructor taking (Context, ComponentName),
			// because GetBadgeProviderByLauncher creates them through Activator with exactly those
			// two arguments.
			BadgeProvidersList = new List<System.Type>
			{
				typeof(AdwBadgeProvider),
				typeof(ApexBadgeProvider),
				typeof(HtcBadgeProvider),
				typeof(NovaBadgeProvider),
				typeof(SonyBadgeProvider),
				typeof(AsusBadgeProvider),
				typeof(HuaweiBadgeProvider),
				typeof(SamsungBadgeProvider),
				typeof(ZukBadgeProvider),
				typeof(VivoBadgeProvider),
				typeof(ZteBadgeProvider),
				typeof(EverythingMeBadgeProvider),
			};
		}

		private readonly Context _context;

		public BadgeProvidersFactory(Context context)
		{
			_context = context;
		}

		public IBadgeProvider GetProvider()
		{
			// The launch component identifies the app's own icon, which is the one a provider
			// badges.
			var launchIntent = _context.PackageManager.GetLaunchIntentForPackage(_context.PackageName);
			if (launchIntent == null)
			{
				Log.Error($"Unable to find launch intent for package {_context.PackageName}", null);
				return new BadgeProviderStub();
			}

			var resolveInfo = GetResolveInfo();

			// When no default home app is set, resolving the home intent yields the system chooser
			// activity, whose name contains "resolver". That case is treated like a null result,
			// so no launcher-specific provider is guessed.
			if (resolveInfo == null || resolveInfo.ActivityInfo.Name.ToLower().Contains("resolver"))
			{
				Log.Error($"Unable to get resolve info for package {_context.PackageName}", null);
				return new BadgeProviderStub();
			}


			var currentHomePackage = resolveInfo.ActivityInfo.PackageName;
			Log.Info("Current home package " + currentHomePackage);

			var componentName = launchIntent.Component;

			// Never null. The manufacturer lookup always returns an instance and ends at
			// DefaultBadgeProvider.
			var provider = GetBadgeProviderByLauncher(componentName, currentHomePackage)
			               ?? GetBadgeProviderByManufacturer(componentName);

			return provider;
		}

		private ResolveInfo GetResolveInfo()
		{
			var intent = new global::Android.Content.Intent(global::Android.Content.Intent.ActionMain);
			intent.AddCategory(global::Android.Content.Intent.CategoryHome);
			var resolveInfo = _context.PackageManager.ResolveActivity(intent, 
				global::Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
			return resolveInfo;
		}

		private IBadgeProvider GetBadgeProviderByLauncher(global::Android.Content.ComponentName componentName,
			string currentHomePackage)
		{
			// Creates a throwaway instance of each type in list order. Instances that do not
			// support the launcher are discarded.
			foreach (var providerClass in BadgeProvidersList)
			{
				IBadgeProvider provider = null;

				try
				{
					// A missing constructor or a throwing constructor is caught and logged, and
					// probing moves on to the next type instead of aborting.
					provider = (IBadgeProvider) System.Activator.CreateInstance(providerClass, _context, componentName);
				}
				catch (System.Exception e)
				{
					Log.Error("Failed to create provider instance", e);
				}

				if (provider != null && provider.CheckIfSupported(currentHomePackage))
				{
					Log.Debug($"Create instance of {providerClass}");
					return provider;

				}
			}

			return null;
		}
		
		private IBadgeProvider GetBadgeProviderByManufacturer(global::Android.Content.ComponentName componentName)
		{
			// Manufacturer names are compared case-insensitively. For example, "zte" and "ZTE"
			// both select ZteBadgeProvider.
			if (global::Android.OS.Build.Manufacturer.Equals("ZUK", System.StringComparison.OrdinalIgnoreCase))
			{
				Log.Debug("Create instance of ZukHomeBadgeProvider");
				return new ZukBadgeProvider(_context, componentName);
			}

			if (global::Android.OS.Build.Manufacturer.Equals("VIVO", System.StringComparison.OrdinalIgnoreCase))
			{
				Log.Debug("Create instance of VivoHomeBadgeProvider");
				return new VivoBadgeProvider(_context, componentName);
			}

			if (global::Android.OS.Build.Manufacturer.Equals("ZTE", System.StringComparison.OrdinalIgnoreCase))
			{
				Log.Debug("Create instance of ZTEHomeBadgeProvider");
				return new ZteBadgeProvider(_context, componentName);
			}

			Log.Debug("Create instance of DefaultBadgeProvider");
			return new DefaultBadgeProvider(_context, componentName);
		}
	}
}
