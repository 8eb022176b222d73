/*
 * Turns a file storage into a tree of content nodes by asking the content builder for a manager
 * per location. A location that gets a manager becomes a node under the given parent. One that
 * gets null adds no node, and its subfolders attach to the parent. At the top, with no parent, a
 * placeholder root is made instead.
 */
using Monosyne.Content;
using Monosyne.Storage;

namespace ContentSystem
{
	public class ContentHierarchyBuilder
	{
		private readonly IContentBuilder _contentBuilder;

		public ContentHierarchyBuilder(IContentBuilder contentBuilder)
		{
			_contentBuilder = contentBuilder;
		}

		public ContentNode Build(IFileStorage storage)
		{
			return BuildContentNode(null, storage, storage.RootDirectory);
		}

		private ContentNode BuildContentNode(ContentNode parentContentNode, IFileStorage storage, string rootPath)
		{
			IHierarchicContentManager contentManager = _contentBuilder.Build(storage, rootPath);
			// At the top call rootPath equals storage.RootDirectory, so the sub path and the key
			// are empty. The placeholder root also gets an empty key, so the storage root is
			// always found under "".
			ContentNode contentNode = contentManager != null
				? new ContentNode(PathUtils.NormalizeSlashes(PathUtils.GetSubPath(storage.RootDirectory, rootPath)), contentManager) { Parent = parentContentNode }
				: parentContentNode ?? new ContentNode(string.Empty, new ContentManagerNode(null) { Tag = storage.RootDirectory });

			BuildChildren(storage, rootPath, contentNode);

			return contentNode;
		}

		private void BuildChildren(IFileStorage storage, string rootPath, ContentNode parentContentNode)
		{
			foreach (var entry in storage.GetEntries())
			{
				if (entry.Type == StorageEntry.EntryType.Folder)
				{
					var childPath = PathUtils.GetSubPath(entry.Path, storage.RootDirectory);
					var childFileStorage = storage.CreateSubStorage(childPath);
					BuildContentNode(parentContentNode, childFileStorage, rootPath);
				}
			}
		}
	}
}
