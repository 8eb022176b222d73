/*
 * Registers the game's storage directories as named IDirectory instances, all placed under a
 * single root directory. The root comes from a factory that is called once, when Register runs.
 * Only the RemoteResources folder is created here. Each other subdirectory is registered without
 * this code creating it.
 */
using System;
using Autofac;
using Core.Storage;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.XA.Common.CompositionModules
{
	public class AndroidDirectoriesModule : IModuleBootstrapper
	{
		readonly Func<IDirectory> _gameDirectory;

		public AndroidDirectoriesModule(Func<IDirectory> gameDirectory)
		{
			_gameDirectory = gameDirectory;
		}

		public void Register(ContainerBuilder builder)
		{
			// The root is read here, at container build time, so the directory it returns must
			// already be known before Register is called.
			var gameDirectory = _gameDirectory();

			var remoteResources = gameDirectory.Subdirectory("RemoteResources");
			// Created before registration because RemoteResourcesDirectory and its Assets child
			// are both registered from it.
			remoteResources.Create();

			builder.RegisterInstance(gameDirectory).Named<IDirectory>("GameDirectory");
			builder.RegisterInstance(gameDirectory.Subdirectory("ImageCache"))
				.Named<IDirectory>("ImageCacheDirectory");
			builder.RegisterInstance(gameDirectory.Subdirectory("Settings")).Named<IDirectory>
				("SettingsDirectory");
			builder.RegisterInstance(remoteResources).Named<IDirectory>("RemoteResourcesDirectory");
			builder.RegisterInstance(remoteResources.Subdirectory("Assets")).Named<IDirectory>
				("RemoteAssetsDirectory");
			builder.RegisterInstance(gameDirectory.Subdirectory("IconSettings"))
				.Named<IDirectory>("GameIconsSettingsDirectory");
			builder.RegisterInstance(gameDirectory.Subdirectory("RemoteResourcesSettings")).Named<IDirectory>
				("RemoteResourcesSettingsDirectory");
			builder.RegisterInstance(gameDirectory.Subdirectory("RemoteAssetsSettings")).Named<IDirectory>
				("RemoteAssetsSettingsDirectory");
			// The registration name differs from the folder name: consumers resolve
			// "MachinesStatistics" to get the "Statistics" folder.
			builder.RegisterInstance(gameDirectory.Subdirectory("Statistics")).Named<IDirectory>
				("MachinesStatistics");
			builder.RegisterInstance(gameDirectory.Subdirectory("DynamicSplashCache")).Named<IDirectory>
				("DynamicSplashDirectory");
		}
	}
}
