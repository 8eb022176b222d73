/*
 * Resolves a game's content from a folder named "game" plus the id, so id 42 gives "game42".
 * Embedded games use a substorage of the static storage, others that subdirectory of the resource
 * directory on disk, and either is passed to the hierarchy builder, whose release callback
 * disposes it.
 */
using ContentSystem;
using System;
using Core.Storage;
using Monosyne.Storage;
using BRITEVEX.Shared.Common;

namespace BRITEVEX.Machines.Load 
{
	public class GameContentProviderV3 : IGameContentProvider, IDisposable
	{
		private readonly IFileStorage _staticStorage;
		private readonly GameContentHierarchyBuilder _builder;
		private readonly IDirectory _resDir;

		public GameContentProviderV3(IFileStorage staticStorage, GameContentHierarchyBuilder builder, IDirectory resDir)
		{
			_staticStorage = staticStorage;
			_builder = builder;
			_resDir = resDir;
		}

		public ContentHierarchy CreateContentHierarchy(int gameId, bool isEmbedded = false)
		{
			var dirName = "game" + gameId;

			IFileStorage storage;
			if (isEmbedded)
			{
				storage = _staticStorage.CreateSubStorage(dirName);
			}
			else
			{
				storage = new FileStorage(_resDir.Subdirectory(dirName).Path);
			}

			return _builder.Build(storage);
		}

		public void Dispose()
		{
		}
	}
}
