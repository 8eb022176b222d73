/*
 * Opens a game's zip package by id and hands it to the hierarchy builder as a zip storage. The
 * file name comes from GamePackageNameFormatter. The lookup tries the override resource directory
 * first when RemoteResourcesMode.IsOverride is set, then the bundled package.zip in asset storage,
 * then the resource directory. Each backing storage is created on first use and kept until
 * Dispose.
 */
using ContentSystem;
using System;
using Core.Storage;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Storage;
using Monosyne.Utils;
using Monosyne.Zip;
using SF.Common;
using BRITEVEX.Shared.Common;

namespace BRITEVEX.Machines.Load 
{
	public class GameContentProvider : IGameContentProvider, IDisposable
	{
		private readonly Game _game;
		private readonly GameContentHierarchyBuilder _builder;
		private readonly IDirectory _resDir;
		private readonly IDirectory _overrideResDir;
		private IFileStorage _resStorage;
		private IFileStorage _overrideResStorage;
		private IFileStorage _assetsStorage;

		public GameContentProvider(
			Game game, GameContentHierarchyBuilder builder, IDirectory resDir, IDirectory overrideResDir)
		{
			_game = game;
			_builder = builder;
			_resDir = resDir;
			_overrideResDir = overrideResDir;
		}

		/// <summary>
		/// The embedded flag is ignored; every id goes through the same zip lookup.
		/// </summary>
		public ContentHierarchy CreateContentHierarchy(int resourseId, bool isEbedded)
		{
			var contentStorage = new ZipStorage(GetGameZipFile(resourseId));

			return _builder.Build(contentStorage);
		}

		private ZipArchive GetGameZipFile(int gameId)
		{
			ZipArchive zipArchive = null;

			string packageName = GamePackageNameFormatter.GetPackageName(gameId);
			if (RemoteResourcesMode.IsOverride)
			{
				zipArchive = GetOverrideResStorageZipFile(packageName);
			}

			// The override result falls through only when it is null; the asset step checks
			// StreamExists and returns null for a missing package, so the resource directory is
			// tried next.
			return zipArchive ?? GetAssetStorageZipFile(packageName) ?? GetResStorageZipFile(packageName);
		}

		private ZipArchive GetOverrideResStorageZipFile(string packageName)
		{
			if (_overrideResStorage == null)
			{
				_overrideResStorage = new FileStorage(_overrideResDir.Path);
			}

			return _overrideResStorage.CreateZipArchive(packageName);
		}

		private ZipArchive GetAssetStorageZipFile(string packageName)
		{
			if (_assetsStorage == null)
			{
				// package.zip is opened once and kept as an inner storage from which each per-game
				// zip is read.
				var resStorageZipFile = _game.Platform.FileSystem.AssetStorage.CreateZipArchive("package.zip");
				_assetsStorage = new ZipStorage(resStorageZipFile);
			}

			if (!_assetsStorage.StreamExists(packageName))
			{
				return null;
			}

			return _assetsStorage.CreateZipArchive(packageName);
		}

		private ZipArchive GetResStorageZipFile(string packageName)
		{
			if (_resStorage == null)
			{
				_resStorage = new FileStorage(_resDir.Path);
			}

			return _resStorage.CreateZipArchive(packageName);
		}

		public void Dispose()
		{
			_resStorage.DisposeIfNotNull();
			_assetsStorage.DisposeIfNotNull();
			_overrideResStorage.DisposeIfNotNull();
		}
	}
}
